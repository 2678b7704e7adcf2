namespace De.Lantavo.Common.Model
{
    using System;

    /// <summary>
    /// Size in pixels.
    /// </summary>
    [Serializable]
    public class LantavoPixelSize
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoPixelSize"/> class with zero size.
        /// </summary>
        public LantavoPixelSize()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoPixelSize"/> class.
        /// </summary>
        /// <param name="width">Width in pixels.</param>
        /// <param name="height">Height in pixels.</param>
        public LantavoPixelSize(long width, long height)
        {
            this.Width = width;
            this.Height = height;
        }

        /// <summary>
        /// Gets the width.
        /// </summary>
        public long Width { get; private set; }

        /// <summary>
        /// Gets the height.
        /// </summary>
        public long Height { get; private set; }
    }
}
