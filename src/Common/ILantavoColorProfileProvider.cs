namespace De.Lantavo.Common
{
    using De.Lantavo.Common.Model;

    /// <summary>
    /// Looks up colour profiles by id.
    /// </summary>
    public interface ILantavoColorProfileProvider
    {
        /// <summary>
        /// Finds an active profile.
        /// </summary>
        /// <param name="id">The profile id.</param>
        /// <returns>The profile, or <c>null</c> if the id is unknown or the profile inactive.</returns>
        LantavoColorProfileListEntry FindActiveListEntryById(long id);
    }
}
