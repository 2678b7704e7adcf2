namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Output rotation; Rotation90 is the unrotated position.
    /// </summary>
    public enum LantavoRotation
    {
        Rotation90,
        Rotation180,
        Rotation270,
        Rotation360,
        /// <summary>
        /// Zero degrees, the same as the unrotated Rotation90.
        /// </summary>
        Deg0 = Rotation90
    }
}
