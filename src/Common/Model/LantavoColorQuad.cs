namespace De.Lantavo.Common.Model
{
    /// <summary>
    /// Three colour channel values, RGB or Lab (a and b signed). A negative value means unset.
    /// </summary>
    public class LantavoColorQuad
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoColorQuad"/> class with every value unset.
        /// </summary>
        public LantavoColorQuad()
            : this(-1, -1, -1)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LantavoColorQuad"/> class.
        /// </summary>
        /// <param name="value0">First channel.</param>
        /// <param name="value1">Second channel.</param>
        /// <param name="value2">Third channel.</param>
        public LantavoColorQuad(short value0, short value1, short value2)
        {
            this.Value0 = value0;
            this.Value1 = value1;
            this.Value2 = value2;
        }

        /// <summary>
        /// Gets or sets the first channel (red or L).
        /// </summary>
        public short Value0 { get; set; }

        /// <summary>
        /// Gets or sets the second channel (green or a).
        /// </summary>
        public short Value1 { get; set; }

        /// <summary>
        /// Gets or sets the third channel (blue or b).
        /// </summary>
        public short Value2 { get; set; }

        /// <summary>
        /// Gets a value indicating whether all three channels are equal, i.e. the colour is grey.
        /// </summary>
        public bool IsMonochrome => this.AllSameValue(3);

        /// <summary>
        /// Checks whether the first <paramref name="count"/> channels are equal.
        /// </summary>
        /// <param name="count">Number of channels to compare, from 1 to 3.</param>
        /// <returns><c>true</c> if they are equal.</returns>
        public bool AllSameValue(int count)
        {
            var values = new[] { this.Value0, this.Value1, this.Value2 };
            for (var i = 1; i < count; i++)
            {
                if (values[i] != values[0])
                {
                    return false;
                }
            }

            return true;
        }
    }
}
