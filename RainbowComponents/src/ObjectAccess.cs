using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EvveDex;
using RAINBOWOBJECTHANDLERSRVLib;
using ObjectInstanceData = EvveDex.Objects.ObjectInstanceData;

namespace RainbowComponents
{
    /// <summary>
    /// Members of the controller's objects, for the browser and the scheduler and calendar
    /// windows: read and written online through the object handler, offline in the object data
    /// in memory (the parameter set); values keep the type the data holds for the member. Also
    /// the texts of the security levels ("level|name" descriptions) the windows offer.
    /// </summary>
    internal sealed class ObjectAccess
    {
        private RainbowObjectHandlerClass _obh;

        /// <summary>
        /// Connects to the controller's object handler; null releases it.
        /// </summary>
        public void SetInterface(object com)
        {
            if (ReferenceEquals(com, null))
            {
                if (!ReferenceEquals(_obh, null))
                {
                    Marshal.FinalReleaseComObject(_obh);
                    _obh = null;
                }
                return;
            }
            if (ReferenceEquals(_obh, null))
            {
                _obh = new RainbowObjectHandlerClass();
            }
            _obh.SetInterface(com, 0);
        }

        public bool Connected
        {
            get { return !ReferenceEquals(_obh, null); }
        }

        /// <summary>
        /// The members of the object as the controller holds them now; null when it cannot be
        /// read: a refusal is reported as a warning, a failed call as an error.
        /// </summary>
        public ObjectInstanceData Read(ObjectId objectId, object typeDescription, int language, int securityLevel, int unitSystem, Action<string> warning, Action<string> error)
        {
            try
            {
                object state = 0;
                var read = _obh.ReadObjectSecurity(objectId.BuildNoMember(), true, language, ref typeDescription, securityLevel, (RainbowUnitSystemType_t)unitSystem, ref state);
                int code = Convert.ToInt32(state, CultureInfo.InvariantCulture);
                if (code != 0 || ReferenceEquals(read, null))
                {
                    warning(string.Format(CultureInfo.InvariantCulture, "Object {0} could not be read (state {1}).", objectId.BuildNoMember(), code));
                    return null;
                }
                var data = new ObjectInstanceData(read.GetObjectInstanceData());
                if (Marshal.IsComObject(read))
                {
                    Marshal.FinalReleaseComObject(read);
                }
                return data;
            }
            catch (COMException ex)
            {
                error(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Writes one member: online to the controller (an error text when refused), and into
        /// each object data given that holds the member.
        /// </summary>
        public string Write(ObjectId objectId, ushort memberId, object value, bool online, int securityLevel, int unitSystem, params ObjectInstanceData[] data)
        {
            var member = new ObjectId(objectId, memberId);
            var sample = data.Where(d => !ReferenceEquals(d, null)).Select(d => d.Get(member)).FirstOrDefault(m => !ReferenceEquals(m, null));
            value = ConvertLike(value, ReferenceEquals(sample, null) ? null : sample.Value);
            if (online && Connected)
            {
                object written = value;
                object state = 0;
                _obh.WriteMemberSecurity(objectId.BuildNoMember(), memberId, ref written, securityLevel, (RainbowUnitSystemType_t)unitSystem, ref state);
                int code = Convert.ToInt32(state, CultureInfo.InvariantCulture);
                if (code != 0)
                {
                    return string.Format(CultureInfo.InvariantCulture, "Member {0} could not be written (state {1}).", member.Build(), code);
                }
            }
            foreach (var d in data.Where(d => !ReferenceEquals(d, null)).Distinct())
            {
                d.ReplaceValue(member, value);
            }
            return null;
        }

        /// <summary>
        /// The value in the type of the sample (the value the member holds), where it converts.
        /// </summary>
        public static object ConvertLike(object value, object sample)
        {
            if (ReferenceEquals(value, null) || ReferenceEquals(sample, null) || !(value is IConvertible) || !(sample is IConvertible) || value.GetType() == sample.GetType())
            {
                return value;
            }
            try
            {
                return Convert.ChangeType(value, sample.GetType(), CultureInfo.InvariantCulture);
            }
            catch (OverflowException)
            {
                return value;
            }
            catch (InvalidCastException)
            {
                return value;
            }
            catch (FormatException)
            {
                return value;
            }
        }

        #region Security levels

        /// <summary>
        /// Text of a level: "name (level)" of its description, the number alone without one, "-"
        /// for none (below 0).
        /// </summary>
        public static string LevelText(int level, IEnumerable<string> descriptions)
        {
            if (level < 0)
            {
                return "-";
            }
            foreach (var entry in descriptions ?? new string[0])
            {
                var parts = (entry ?? string.Empty).Split('|');
                if (parts.Length > 1 && ConvertString.ToInt32(parts[0], -1) == level)
                {
                    return string.Format(CultureInfo.InvariantCulture, "{0} ({1})", parts[1], level);
                }
            }
            return level.ToString(CultureInfo.InvariantCulture);
        }

        public static int ParseLevel(string text)
        {
            text = (text ?? string.Empty).Trim();
            int open = text.LastIndexOf('(');
            if (open >= 0 && text.EndsWith(")", StringComparison.Ordinal))
            {
                text = text.Substring(open + 1, text.Length - open - 2);
            }
            return ConvertString.ToInt32(text, -1);
        }

        /// <summary>
        /// A combo box column offering "-" and the described levels.
        /// </summary>
        public static DataGridViewComboBoxColumn LevelColumn(string header)
        {
            var column = new DataGridViewComboBoxColumn { HeaderText = header, FlatStyle = FlatStyle.Flat };
            column.Items.Add("-");
            return column;
        }

        /// <summary>
        /// Fills the level column with the descriptions and every level used in it.
        /// </summary>
        public static void FillLevels(DataGridViewComboBoxColumn column, IEnumerable<string> descriptions, IEnumerable<int> used)
        {
            var texts = new List<string> { "-" };
            foreach (var entry in descriptions ?? new string[0])
            {
                int level = ConvertString.ToInt32((entry ?? string.Empty).Split('|')[0], -1);
                if (level >= 0)
                {
                    texts.Add(LevelText(level, descriptions));
                }
            }
            texts.AddRange(used.Where(l => l >= 0).Select(l => LevelText(l, descriptions)));
            column.Items.Clear();
            column.Items.AddRange(texts.Distinct().Cast<object>().ToArray());
        }

        #endregion
    }
}
