namespace De.Lantavo.Common
{
    /// <summary>
    /// Provides the stamp presets of the application.
    /// </summary>
    public interface ILantavoStampPresetProvider
    {
        /// <summary>
        /// Resolves a stamp image path, such as the name of a preset image, to a file path.
        /// </summary>
        /// <param name="imagePath">The stored image path.</param>
        /// <returns>The file path.</returns>
        string ResolveImagePath(string imagePath);
    }
}
