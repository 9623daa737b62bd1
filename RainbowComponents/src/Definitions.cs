using System.Drawing;

namespace RainbowComponents
{
    public static class Definitions
    {
        /// <summary>
        /// Fore colour of entries whose file or object does not exist.
        /// </summary>
        public static readonly Color NotFoundColor = Color.Red;
    }
}
