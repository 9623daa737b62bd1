/*
 * Holds the six colors used by the viewer: background, DataWare background, aux lines, the two OV
 * bar colors and the ruler. A new instance starts from fixed defaults, and its values can be
 * copied through the copy constructor or Clone. The type implements ISerializable with its own key
 * names. GetObjectData and the deserialization constructor must list the same six keys, because
 * each one reads what the other writes.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace QuanoZa
{
    /// <summary>
    /// Class to hold the configuration for the viewer.
    /// </summary>
    [Serializable()]
    public class ViewerConfiguration : ISerializable, ICloneable
    {
        #region Members

        /// <summary>
        /// Background color.
        /// </summary>
        protected Color backgroundColor;
        /// <summary>
        /// DataWare background color.
        /// </summary>
        protected Color dwBackColor;
        /// <summary>
        /// Aux lines color.
        /// </summary>
        protected Color auxLinesColor;
        /// <summary>
        /// OV bar backgrund color.
        /// </summary>
        protected Color ovBarsBackColor;
        /// <summary>
        /// OV bar range color.
        /// </summary>
        protected Color ovBarsRangeColor;
        /// <summary>
        /// Ruler color.
        /// </summary>
        protected Color rulerColor;
        #endregion Members

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public ViewerConfiguration()
        {
            // Defaults apply only to a fresh configuration. The deserialization and copy
            // constructors set every field themselves and never run this code.
            backgroundColor = Color.White;
            dwBackColor = Color.White;
            auxLinesColor = Color.Green;
            ovBarsBackColor = Color.White;
            ovBarsRangeColor = Color.White;
            rulerColor = Color.Black;
        }

        /// <summary>
        /// Constructor for deserialization.
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Streaming context</param>
        public ViewerConfiguration(SerializationInfo info, StreamingContext context)
        {
            // Each key must match the string written by GetObjectData. GetValue throws if a key is
            // absent, so data lacking any one of the six colors cannot be read back.
            backgroundColor = (Color)info.GetValue("backgroundColor", typeof(Color));
            dwBackColor = (Color)info.GetValue("dwBackColor", typeof(Color));
            auxLinesColor = (Color)info.GetValue("auxLinesColor", typeof(Color));
            ovBarsBackColor = (Color)info.GetValue("ovBarsBackColor", typeof(Color));
            ovBarsRangeColor = (Color)info.GetValue("ovBarsRangeColor", typeof(Color));
            rulerColor = (Color)info.GetValue("rulerColor", typeof(Color));
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="copy">The object to copy.</param>
        public ViewerConfiguration(ViewerConfiguration copy)
        {
            // Color is a value type, so each assignment gives the new object its own copy, and
            // later changes to either object leave the other unaffected. A null argument throws on
            // the first read.
            backgroundColor = copy.backgroundColor;
            dwBackColor = copy.dwBackColor;
            auxLinesColor = copy.auxLinesColor;
            ovBarsBackColor = copy.ovBarsBackColor;
            ovBarsRangeColor = copy.ovBarsRangeColor;
            rulerColor = copy.rulerColor;
        }
        #endregion Constructors

        #region Properties

        /// <summary>
        /// These are plain accessors with no validation. Any Color, including Color.Empty, is
        /// stored exactly as given.
        /// </summary>
        public Color BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }

        public Color AuxLinesColor
        {
            get { return auxLinesColor; }
            set { auxLinesColor = value; }
        }

        public Color DWBackColor
        {
            get { return dwBackColor; }
            set { dwBackColor = value; }
        }

        public Color OVBarsBackColor
        {
            get { return ovBarsBackColor; }
            set { ovBarsBackColor = value; }
        }

        public Color OVBarsRangeColor
        {
            get { return ovBarsRangeColor; }
            set { ovBarsRangeColor = value; }
        }

        public Color RulerColor
        {
            get { return rulerColor; }
            set { rulerColor = value; }
        }
        #endregion Properties

        #region ISerializable Members

        /// <summary>
        /// Serialize data.
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Streaming context</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes the six fields under fixed key names that the deserialization constructor
            // reads back. Renaming a field needs no key change, but changing a key string breaks
            // reading of earlier data unless both sides change together. A new color field needs a
            // line here, in the default constructor, in the copy constructor and in the
            // deserialization constructor.
            info.AddValue("backgroundColor", backgroundColor, typeof(Color));
            info.AddValue("dwBackColor", dwBackColor, typeof(Color));
            info.AddValue("auxLinesColor", auxLinesColor, typeof(Color));
            info.AddValue("ovBarsBackColor", ovBarsBackColor, typeof(Color));
            info.AddValue("ovBarsRangeColor", ovBarsRangeColor, typeof(Color));
            info.AddValue("rulerColor", rulerColor, typeof(Color));
        }

        #endregion ISerializable Members

        #region ICloneable Members

        /// <summary>
        /// Method to clone the object.
        /// </summary>
        /// <returns>A copy of the object</returns>
        public object Clone()
        {
            // Delegates to the copy constructor, so the clone holds the same six colors. Callers
            // receive it typed as object and must cast it to ViewerConfiguration.
            return new ViewerConfiguration(this);
        }

        #endregion ICloneable Members
    }
}
