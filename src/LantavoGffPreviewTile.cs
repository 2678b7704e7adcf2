namespace De.Lantavo.GraphicsEngine
{
    /// <summary>
    /// One tile of a tile preview request.
    /// </summary>
    public class LantavoGffPreviewTile
    {
    }
}
