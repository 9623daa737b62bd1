/*
 * Holds one trend's display settings (colors and forced-update interval) together with its data
 * points, curves and X/Y scales, and moves them between SOAP files, copies and a database.
 * ReadTrendConfigurations turns a file into an array of configurations, each rebuilt by the
 * deserialization constructor from the same keys that GetObjectData writes. Clone and the copy
 * constructor give a copy with new arrays whose elements are copied shallowly by Array.Clone.
 * SaveConfigToDatabase writes the trend record first, then the Y scales, then one datapoint row
 * per curve linked to the record's Id and a scale Id.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.IO;
using TrView20Lib;

namespace QuanoZa
{
    /// <summary>
    /// Defines the configuration of a trend, that is also in the database.
    /// </summary>
    [Serializable()]
    public class TrendConfiguration : ICloneable, ISerializable
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public TrendConfiguration()
        {
            // A new configuration has forced update switched off but its interval preset to 10
            // seconds; the name, description and all arrays stay null until deserialization or
            // copying fills them.
            ForceUpdateAfter = 10;
            BackgroundColor = Color.White;
            AuxLinesColor = Color.Green;
            BackColor = Color.White;
            OvBarsBackColor = Color.White;
            OvBarsRangeColor = Color.White;
            RulerColor = Color.Black;
        }

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        public TrendConfiguration(SerializationInfo info, StreamingContext context)
        {
            // Each key must match the one written in GetObjectData, including "dwBackColor" for
            // BackColor and the capitalised "Xscales"/"Yscales"; SerializationInfo throws a
            // SerializationException when a key is absent, so renaming a key breaks reading older
            // files.
            TrendConfigurationName = info.GetString("trendConfigurationName");
            Description = info.GetString("description");
            ForceUpdate = info.GetBoolean("forceUpdate");
            ForceUpdateAfter = info.GetInt32("forceUpdateAfter");
            BackgroundColor = (Color)info.GetValue("backgroundColor", typeof(Color));
            AuxLinesColor = (Color)info.GetValue("auxLinesColor", typeof(Color));
            BackColor = (Color)info.GetValue("dwBackColor", typeof(Color));
            OvBarsBackColor = (Color)info.GetValue("ovBarsBackColor", typeof(Color));
            OvBarsRangeColor = (Color)info.GetValue("ovBarsRangeColor", typeof(Color));
            RulerColor = (Color)info.GetValue("rulerColor", typeof(Color));
            // The arrays come back null when null was serialized, so later callers must not assume
            // they exist.
            DataPoints = (DataPoint[])info.GetValue("dataPoints", typeof(DataPoint[]));
            Curves = (TrendCurveData[])info.GetValue("curves", typeof(TrendCurveData[]));
            XScales = (TrendXScale[])info.GetValue("Xscales", typeof(TrendXScale[]));
            YScales = (TrendYScale[])info.GetValue("Yscales", typeof(TrendYScale[]));
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="config">The object to copy.</param>
        public TrendConfiguration(TrendConfiguration config)
        {
            // With a null source every property keeps its type default: null strings and arrays,
            // false, ForceUpdateAfter 0 (not 10) and Color.Empty.
            if (ReferenceEquals(config, null))
            {
                return;
            }

            AuxLinesColor = config.AuxLinesColor;
            BackgroundColor = config.BackgroundColor;
            // New arrays mean that replacing an element in the copy leaves the source array
            // untouched, but Array.Clone does not clone the elements themselves.
            Curves = config.Curves == null ? null : config.Curves.Clone() as TrendCurveData[];
            DataPoints = config.DataPoints == null ? null : config.DataPoints.Clone() as DataPoint[];
            Description = config.Description;
            BackColor = config.BackColor;
            ForceUpdate = config.ForceUpdate;
            ForceUpdateAfter = config.ForceUpdateAfter;
            OvBarsBackColor = config.OvBarsBackColor;
            OvBarsRangeColor = config.OvBarsRangeColor;
            RulerColor = config.RulerColor;
            TrendConfigurationName = config.TrendConfigurationName;
            XScales = config.XScales == null ? null : config.XScales.Clone() as TrendXScale[];
            YScales = config.YScales == null ? null : config.YScales.Clone() as TrendYScale[];
        }

        #endregion Constructors

        #region Properties


        /// <summary>
        /// Gets the TrendConfigurationName
        /// </summary>
        public string TrendConfigurationName { get; private set; }

        /// <summary>
        /// Gets the Description
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// Gets a value indicating if the force update setting is enabled.
        /// </summary>
        public bool ForceUpdate { get; private set; }

        /// <summary>
        /// Gets the number of seconds after which a forced update occurs.
        /// </summary>
        public int ForceUpdateAfter { get; private set; }

        /// <summary>
        /// The background color.
        /// </summary>
        public Color BackgroundColor { get; private set; }

        /// <summary>
        /// The color for the auxiliary lines.
        /// </summary>
        public Color AuxLinesColor { get; private set; }

        /// <summary>
        /// The background color of the dataware page.
        /// </summary>
        public Color BackColor { get; private set; }

        /// <summary>
        /// The background color of the overview bar.
        /// </summary>
        public Color OvBarsBackColor { get; private set; }

        /// <summary>
        /// The range color of the overview bar.
        /// </summary>
        public Color OvBarsRangeColor { get; set; }

        /// <summary>
        /// The ruler color.
        /// </summary>
        public Color RulerColor { get; set; }

        /// <summary>
        /// The data points.
        /// </summary>
        public DataPoint[] DataPoints { get; private set; }

        /// <summary>
        /// Gets the curve data.
        /// </summary>
        public TrendCurveData[] Curves { get; private set; }

        /// <summary>
        /// Gets the X scales.
        /// </summary>
        public TrendXScale[] XScales { get; private set; }

        /// <summary>
        /// Gets the Y scales.
        /// </summary>
        public TrendYScale[] YScales { get; private set; }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Reads the configurations from a SOAP file.
        /// </summary>
        /// <param name="filename">The file to read from.</param>
        public static TrendConfiguration[] ReadTrendConfigurations(string filename)
        {
            TrendConfiguration[] retVal;
            SoapFormatter formatter;

            formatter = new SoapFormatter();
            // Only the types that the configurations hold are made from the file.
            formatter.Binder = new AllowedTypesBinder(typeof(TrendConfiguration), typeof(DataPoint), typeof(TrendCurveData),
                typeof(TrendXScale), typeof(TrendYScale), typeof(Color), typeof(RainbowObjectTypeEnum), typeof(enumCurveInterpolStyle),
                typeof(enumCurveNumber), typeof(enumScaleColumnNumber), typeof(enumScaleGroupNumber), typeof(enumScaleRowNumber), typeof(enumYScaleNumber));
            // FileMode.Open needs an existing file and throws otherwise; FileShare.Write lets
            // other writers keep the file open while it is read.
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Write))
            {
                // With "as", a root object that is not a TrendConfiguration array gives null
                // instead of an InvalidCastException, so callers must check for null.
                retVal = formatter.Deserialize(fs) as TrendConfiguration[];
            }
            return retVal;
        }

        /// <summary>
        /// Saves the configuration to a database.
        /// </summary>
        /// <param name="database">The database to save to.</param>
        public void SaveConfigToDatabase(string database)
        {
            // The provider is disposed when the using block ends, after all inserts below have
            // run.
            using (DatabaseProvider dp = new DatabaseProvider(database, false, false, null, null))
            {
                TrendConfig config = new TrendConfig
                {
                    Path = database,
                    Name = TrendConfigurationName,
                };

                // Nothing is written when Get returns true, so a record that already has this name
                // is never overwritten or updated.
                if (!config.Get(dp))
                {
                    config.ForceUpdate = ForceUpdate;
                    config.ForceUpdateTime = ForceUpdateAfter;
                    // Only these colors reach the viewer record; RulerColor, Description and
                    // DataPoints are not written by this method.
                    config.Viewer.BackgroundColor = BackgroundColor;
                    config.Viewer.DWBackColor = BackColor;
                    config.Viewer.AuxLinesColor = AuxLinesColor;
                    config.Viewer.OVBarsBackColor = OvBarsBackColor;
                    config.Viewer.OVBarsRangeColor = OvBarsRangeColor;
                    // Only the first X scale sets the time range, as its span; for example
                    // rangeMin 0 and rangeMax 3600 give a TimeRange of 3600.
                    if (XScales.Length > 0)
                    {
                        config.TimeRange = XScales[0].rangeMax - XScales[0].rangeMin;
                    }
                    // The trend record is inserted before the curve loop because each datapoint
                    // row is inserted with config.Id.
                    config.Insert(dp);

                    // Every Y scale in the array is inserted up front, independent of whether a
                    // curve refers to it.
                    foreach (TrendYScale yScales in YScales)
                    {
                        yScales.Insert(dp);
                    }
                    TrendDatapoint tp;

                    foreach (TrendCurveData tc in Curves)
                    {
                        // Each curve becomes one row built from its Y data point and its
                        // appearance; dataType is narrowed to a byte before it is cast to
                        // MDT_DATATYPES, and usedCov is turned into a CovType by looking up its
                        // description text.
                        tp = new TrendDatapoint
                        {
                            ObjType = tc.YdataPoint.objType,
                            UniqueId = tc.YdataPoint.uniqueID,
                            MemberId = tc.YdataPoint.memberID,
                            Description = tc.YdataPoint.description,
                            Datatype = (EvveDex.MDT_DATATYPES)(byte)tc.YdataPoint.dataType,
                            Dimension = tc.YdataPoint.dimension,
                            Cov1 = (float)tc.YdataPoint.cov1,
                            Cov2 = (float)tc.YdataPoint.cov2,
                            Covtype = EvveDex.Functions.GetValueFromDescription<EvveDex.CovType>(tc.YdataPoint.usedCov),
                            CurveEnabled = tc.visible,
                            CurveColor = tc.curveColor,
                            InterpolStyle = tc.interpolStyle,
                            AuxLineVisible = tc.auxLineVisible,
                            AuxLine1Value = tc.auxLine1Value,
                            AuxLine2Value = tc.auxLine2Value,
                            CurveNumber = tc.curveNumber
                        };

                        // A scale whose number already exists is loaded rather than inserted
                        // again; both branches come before tc.Yscale.Id is read for the datapoint
                        // row.
                        if (tc.Yscale.CheckNumber(dp))
                        {
                            tc.Yscale.GetByNumber(dp);
                        }
                        else
                        {
                            tc.Yscale.Insert(dp);
                        }

                        // A datapoint whose object id is already stored is skipped, so a curve on
                        // the same object does not add a second row.
                        if (!tp.CheckObjectId(dp))
                        {
                            tp.IdYScale = tc.Yscale.Id;
                            tp.Insert(dp, config.Id);
                        }
                    }
                }
            }
        }
        #endregion Public Methods

        #region ICloneable Members

        /// <summary>
        /// Method to clone the object
        /// </summary>
        /// <returns>A copy of the object</returns>
        public object Clone()
        {
            // Cloning goes through the copy constructor, so it gives the same shallow array
            // copies.
            return new TrendConfiguration(this);
        }

        #endregion ICloneable Members

        #region ISerializable Members

        /// <summary>
        /// Serialization.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Streaming context.</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // These keys pair one-to-one with the deserialization constructor; changing a key here
            // without changing it there makes files written by this method unreadable.
            info.AddValue("trendConfigurationName", TrendConfigurationName);
            info.AddValue("description", Description);
            info.AddValue("forceUpdate", ForceUpdate);
            info.AddValue("forceUpdateAfter", ForceUpdateAfter);
            info.AddValue("backgroundColor", BackgroundColor);
            info.AddValue("auxLinesColor", AuxLinesColor);
            info.AddValue("dwBackColor", BackColor);
            info.AddValue("ovBarsBackColor", OvBarsBackColor);
            info.AddValue("ovBarsRangeColor", OvBarsRangeColor);
            info.AddValue("rulerColor", RulerColor);
            // Passing the array type explicitly keeps the declared type recorded even when the
            // array is null.
            info.AddValue("dataPoints", DataPoints, typeof(DataPoint[]));
            info.AddValue("curves", Curves, typeof(TrendCurveData[]));
            info.AddValue("Xscales", XScales, typeof(TrendXScale[]));
            info.AddValue("Yscales", YScales, typeof(TrendYScale[]));
        }

        #endregion ISerializable Members
    }
}
