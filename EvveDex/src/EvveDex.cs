/*
 * Provides file helpers and a watch-format settings class. The file helpers copy or move files
 * with a choice of what to do when the name is taken, and build free file names by numbering a
 * pattern. They also handle a container made of text header lines: a "::UCFFile::" marker line,
 * key=value lines and an "END" line, followed by raw payload bytes. WriteUcfFile builds such a
 * file, GetUcfHeader reads its keys, RemoveUcfHeader strips the header in place, and DecodeUcfFile
 * writes the payload into a folder. WatchFormat holds format strings and three thresholds, stores
 * them in XML in two layouts, and picks one string for a watch item.
 */
using System;
using System.Linq;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace EvveDex
{
  public sealed class FileEx
  {
    /// <summary>
    /// Filled by GetUcfHeader; a key absent from the header leaves its field at 0 or null.
    /// </summary>
    public class UcfHeader
    {
      public int DeviceId;
      public int Type;
      public string Uuid;
      public string File;
    }

    /// <summary>
    ///   <para>Copies a file to another directory if the destination file does not exist.</para>
    /// </summary>
    /// <param name="source">The source fully qualified path of the file to copy from.</param>
    /// <param name="destination">The destination fully qualified path of the File to copy to.</param>
    /// <returns><see cref="T:System.Boolean"/> whether the file was copied successfully or not.</returns>
    public static bool CopyFileNotExist(string source, string destination)
    {
      // True only when the destination did not exist beforehand; File.Copy with overwrite false
      // then throws rather than returning if it fails.
      bool copied = !File.Exists(destination);
      if (copied)
        File.Copy(source, destination, false);

      return copied;
    }

    /// <summary>
    /// Policy used by MoveToDirectory and CopyToDirectory when a file of the same name already
    /// exists in the target folder.
    /// </summary>
    public enum OverwriteType
    {
      Leave = 0,
      Overwrite = 1,
      Unique = 2
    }

    /// <summary>
    ///   <para>Moves a file to another directory, and leaving it unchanged allowing overwriting 
    ///   existing files or moving them with unique names.</para>
    /// </summary>
    /// <param name="path">The fully qualified path of the file to move.</param>
    /// <param name="folder">The destination directory.</param>
    /// <param name="overwrite"><see cref="T:EvveDex.FileEx.OverwriteType"/> option 
    ///   to be applied when the file exists on the destination directory.</param>
    /// <returns><see cref="T:System.Boolean"/> whether the file was moved successfully or not.</returns>
    public static bool MoveToDirectory(string path, string folder, OverwriteType overwrite = OverwriteType.Leave)
    {
      // Null, empty or missing sources return false without touching the target folder.
      if (String.IsNullOrEmpty(path) || !File.Exists(path))
        return false;

      // The name part is empty when the path ends with a directory separator, so nothing can be
      // moved.
      string file = Path.GetFileName(path);
      if (String.IsNullOrEmpty(file))
        return false;
      string destination = Path.Combine(folder, file);

      // CreateDirectory creates every missing level and also returns info for a folder that
      // already exists, so the collision check below sees a real folder.
      DirectoryInfo dirInfo = Directory.CreateDirectory(folder);
      if (dirInfo.Exists)
      {
        if (File.Exists(destination))
        {
          // Leave gives up with false; Overwrite deletes first because File.Move with two
          // arguments throws when the destination exists.
          switch (overwrite)
          {
            case OverwriteType.Leave: return false;
            case OverwriteType.Overwrite: File.Delete(destination); break;
            case OverwriteType.Unique:
              // Every dot gets a "{0}" slot before it: "log.txt" becomes "log{0}.txt", so
              // CreateFileName tries log.txt, then log1.txt, log2.txt; "a.b.c" gives "a1.b1.c",
              // and "README" becomes "README{0}".
              string sformat = (file.Contains('.') ? file.Replace(".", "{0}.") : file + "{0}");
              destination = FileEx.CreateFileName(folder, sformat, true);
              break;
          }
        }
      }

      // I/O failures surface as exceptions, so true only means File.Move returned.
      File.Move(path, destination);

      return true;
    }

    /// <summary>
    ///   <para>Copies a file to another directory, and leaving it unchanged allowing overwriting 
    ///   existing files or moving them with unique names.</para>
    /// </summary>
    /// <param name="path">The fully qualified path of the file to copy.</param>
    /// <param name="folder">The destination directory.</param>
    /// <param name="overwrite"><see cref="T:EvveDex.FileEx.OverwriteType"/> option
    ///   to be applied when the file exists on the destination directory.</param>
    /// <returns><see cref="T:System.Boolean"/> whether the file was copied successfully or not.</returns>
    public static bool CopyToDirectory(string path, string folder, OverwriteType overwrite = OverwriteType.Leave)
    {
      // Same flow as MoveToDirectory, except that the source is copied and stays in place.
      if (String.IsNullOrEmpty(path) || !File.Exists(path))
        return false;

      string file = Path.GetFileName(path);
      if (String.IsNullOrEmpty(file))
        return false;
      string destination = Path.Combine(folder, file);

      DirectoryInfo dirInfo = Directory.CreateDirectory(folder);
      if (dirInfo.Exists)
      {
        if (File.Exists(destination))
        {
          switch (overwrite)
          {
            case OverwriteType.Leave: return false;
            // File.Copy without an overwrite flag throws on an existing destination, so the old
            // file is removed first.
            case OverwriteType.Overwrite: File.Delete(destination); break;
            case OverwriteType.Unique:
              string sformat = (file.Contains('.') ? file.Replace(".", "{0}.") : file + "{0}");
              destination = FileEx.CreateFileName(folder, sformat, true);
              break;
          }
        }
      }

      // Copies under the name chosen above, which is either the original name or a numbered free
      // one.
      File.Copy(path, destination);

      return true;
    }

    /// <summary>
    ///   <para>Creates an unique <see cref="T:System.String"/>/file name in the given folder with 
    ///   the specified format of <see cref="T:System.String"/>.</para>
    /// </summary>
    /// <param name="folder">Path to the folder in which the unique file name is desired.</param>
    /// <param name="format"><see cref="T:System.String"/> format for generating the unique file name.</param>
    /// <param name="fullPath"><see cref="T:System.Boolean"/> optional parameter to return the full/path 
    /// and file name.</param>
    /// <param name="extension"><see cref="T:System.Array"/> optional array of extensions that indicates 
    /// all possible file extensions that final unique file name could take.</param>
    /// <returns><see cref="T:System.String"/> unique file name, or its full path, in the given folder.</returns>
    public static string CreateFileName(string folder, string format, bool fullPath, string[] extension = null)
    {
      // Unlike the move and copy helpers, this does not create the folder; a missing folder yields
      // an empty string.
      if (!Directory.Exists(folder))
        return String.Empty;

      int countAttempt = 0;
      string file;
      string pathSource;
      // The loop has no upper bound; it ends only when a candidate name is free.
      while (true)
      {
        // Attempt 0 substitutes an empty string, so the first candidate is the plain name;
        // "data{0}.csv" gives data.csv, then data1.csv, data2.csv.
        file = String.Format(format, (countAttempt == 0 ? String.Empty : countAttempt.ToString()));
        pathSource = Path.Combine(folder, file);

        if (String.IsNullOrWhiteSpace(pathSource))
          return String.Empty;

        // With an extension list, a candidate is free only if none of its extension variants
        // exists: with {".bin", ".ucf"}, an existing "fw.ucf" rejects "fw.bin". An empty array
        // accepts the first candidate.
        if (!ReferenceEquals(extension, null))
        {
          var exists = extension.Select(ext => { return Path.ChangeExtension(pathSource, ext); }).Any(File.Exists);
          if (!exists) break;
        }
        else
        {
          if (!File.Exists(pathSource)) break;
        }
        countAttempt++;
      }

      // The bare name is returned when fullPath is false, otherwise the folder-combined path.
      if (!fullPath)
        return file;

      return pathSource;
    }

    /// <summary>
    /// Reads the .UCF file to get the related information.
    /// </summary>
    /// <param name="path">Path of the file to read.</param>
    /// <returns><see cref="UcfHeader"/> object containing the UCF information.</returns>
    public static UcfHeader GetUcfHeader(string path)
    {
      // A missing file yields a header with zero numbers and null strings instead of an exception.
      UcfHeader result = new UcfHeader();
      if (!File.Exists(path))
        return result;

      byte[] fileBytes = File.ReadAllBytes(path);
      StringBuilder sb = new StringBuilder(fileBytes.Length);
      bool ucfDetected = false;
      int idx = 0;
      while (idx < fileBytes.Length)
      {
        // Each byte becomes one char with the same code, so header text is not decoded as UTF-8.
        char c = (char)fileBytes[idx++];
        // A line ends at '\n' or at any char of Environment.NewLine; with "\r\n" this produces an
        // extra empty line, which matches no key. A last line with no terminator is never
        // examined.
        if ((c.Equals('\n')) || (Environment.NewLine.Contains(c)))
        {
          string line = sb.ToString();
          // Lines before the marker are skipped; after it, keys match by case-insensitive prefix
          // and the value is the text between the first and second '=', so "FileName=a.bin" gives
          // "a.bin".
          if (ucfDetected)
          {
            if (line.StartsWith("DeviceID", StringComparison.InvariantCultureIgnoreCase))
              result.DeviceId = ConvertString.ToInt32(line.Split('=')[1]);
            if (line.StartsWith("TYPE", StringComparison.InvariantCultureIgnoreCase))
              result.Type = ConvertString.ToInt32(line.Split('=')[1]);
            // GUID and UUID both fill Uuid, which is stored upper-cased.
            if (line.StartsWith("GUID", StringComparison.InvariantCultureIgnoreCase) ||
              line.StartsWith("UUID", StringComparison.InvariantCultureIgnoreCase))
              result.Uuid = line.Split('=')[1].ToUpperInvariant();
            if (line.StartsWith("FileName", StringComparison.InvariantCultureIgnoreCase))
              result.File = line.Split('=')[1];
            // Stopping at END keeps the payload bytes from being read as header lines.
            if (line.StartsWith("END", StringComparison.InvariantCultureIgnoreCase))
              break;
          }
          else if (line.StartsWith("::UCFFile::", StringComparison.InvariantCultureIgnoreCase))
            ucfDetected = true;
          // The buffer is reset after every terminator, so each line is tested on its own.
          sb.Clear();
        }
        else
        {
          sb.Append(c);
        }
      }

      return result;
    }

    /// <summary>
    /// Reads the .UCF file to remove the UCF header until the END record.
    /// </summary>
    /// <param name="path">Path of the file to read.</param>
    public static void RemoveUcfHeader(string path)
    {
      // A missing file is left alone without error.
      if (!File.Exists(path))
        return;

      byte[] fileBytes = File.ReadAllBytes(path);
      StringBuilder stringBuilder = new StringBuilder(fileBytes.Length);
      bool ucfDetected = false;
      int idx = 0;
      // newIdx stays 0 unless an END line follows the marker; 0 then means the file is not
      // rewritten.
      int newIdx = 0;
      while (idx < fileBytes.Length)
      {
        char c = (char)fileBytes[idx++];
        if ((c.Equals('\n')) || (Environment.NewLine.Contains(c)))
        {
          string line = stringBuilder.ToString();
          if (ucfDetected)
          {
            if (line.StartsWith("END", StringComparison.InvariantCultureIgnoreCase))
            {
              // idx already points just past the terminator that ended the END line, which is
              // where the payload starts.
              newIdx = idx;
              break;
            }
          }
          else if (line.StartsWith("::UCFFile::", StringComparison.InvariantCultureIgnoreCase))
            ucfDetected = true;
          stringBuilder.Clear();
        }
        else
        {
          stringBuilder.Append(c);
        }
      }
      if (newIdx > 0)
      {
        // The time is read before the rewrite, because WriteAllBytes updates the last write time;
        // it is applied again after the write.
        string filedt = Functions.GetFileTime(path);
        // This skips the '\n' of a "\r\n" terminator whose line ended at '\r'. For "END\r\n" with '\r'
        // at index 40, idx is 41 after '\r', and the payload is copied from 42, past the '\n'.
        if (newIdx < fileBytes.Length && fileBytes[newIdx - 1] == '\r' && fileBytes[newIdx] == '\n')
          newIdx++;
        // The file is rewritten with only the bytes after the header, and its length shrinks by
        // newIdx.
        byte[] npath = new byte[fileBytes.Length - newIdx];
        Array.Copy(fileBytes, newIdx, npath, 0, (fileBytes.Length - newIdx));
        File.WriteAllBytes(path, npath);
        File.SetLastWriteTime(path, Convert.ToDateTime(filedt));
      }
    }

    /// <summary>
    /// Reads the .UCF file to obtain the file to be extracted.
    /// </summary>
    /// <param name="path">Path of the file to read.</param>
    /// <param name="folder">Folder where the file will be extracted.</param>
    /// <param name="type">Type of the file to be extracted.</param>
    /// <returns>File name of the extracted file.</returns>
    public static string DecodeUcfFile(string path, string folder, int type)
    {
      string file = string.Empty;
      // The whole file is read up front; a missing path throws here.
      byte[] fileBytes = File.ReadAllBytes(path);
      string stringBuilder = string.Empty;
      bool ucfDetected = false;
      int idx = 0;
      while (idx < fileBytes.Length)
      {
        // Bytes are appended one at a time as chars, with the same byte-to-char mapping as
        // GetUcfHeader.
        stringBuilder += (char)fileBytes[idx++];
        // On Windows a lone '\r' waits for the following '\n', so "\r\n" ends one line; TrimEnd
        // then drops the trailing newline chars.
        if (stringBuilder.EndsWith(Environment.NewLine) || stringBuilder.EndsWith("\n"))
        {
          stringBuilder = stringBuilder.TrimEnd(Environment.NewLine.ToCharArray());
          // Keys here are matched case-sensitively, unlike GetUcfHeader, and DeviceID and GUID
          // lines are ignored.
          if (ucfDetected)
          {
            if (stringBuilder.StartsWith("TYPE"))
            {
              string lineType = stringBuilder.Split('=')[1];
              int nLineType = ConvertString.ToInt32(lineType);
              // A TYPE that differs from the requested type clears the name and stops, so nothing
              // is written and an empty string is returned.
              if (type != nLineType)
              {
                file = string.Empty;
                break;
              }
            }
            else if (stringBuilder.StartsWith("FileName"))
              file = stringBuilder.Split('=')[1];
            else if (stringBuilder.StartsWith("END"))
            {
              // Clearing the flag marks a complete header, and idx now points at the first payload
              // byte.
              ucfDetected = false;
              break;
            }
          }
          else if (stringBuilder.StartsWith("::UCFFile::"))
            ucfDetected = true;
          stringBuilder = string.Empty;
        }
      }
      // Extraction needs both a file name and a reached END line.
      if (!string.IsNullOrEmpty(file) && !ucfDetected)
      {
        string filePath = Path.Combine(folder, file);
        // FileName values that resolve outside the folder, such as "..\x.bin", return an empty
        // string and write nothing.
        if (!IsInsideFolder(folder, filePath))
          return string.Empty;
        // FileMode.Create replaces any existing file of that name.
        using (FileStream fstream = new FileStream(filePath, FileMode.Create))
        {
          // Writes everything from the first byte after the END terminator to the end of the
          // input.
          fstream.Write(fileBytes, idx, (fileBytes.Length - idx));
        }
      }
      return file;
    }

    /// <summary>
    /// Resolves both paths to full form, including ".." segments, and checks that filePath lies
    /// within folder.
    /// </summary>
    private static bool IsInsideFolder(string folder, string filePath)
    {
      // A null or empty folder is treated as the current directory.
      string basePath = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
      // The trailing separator stops "C:\out" from accepting "C:\output\a.bin" by a plain prefix
      // match.
      if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
        basePath += Path.DirectorySeparatorChar;
      string fullPath = Path.GetFullPath(filePath);
      // The prefix comparison is ordinal and ignores case.
      return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Wraps a file with a UCF header to generate the corresponding .UCF file.
    /// </summary>
    /// <param name="pathUcf">Path of the .UCF file to be generated.</param>
    /// <param name="pathFile">Path of the file to wrap.</param>
    /// <param name="file">Name of the file if different.</param>
    /// <param name="type">Type of the file to wrap.</param>
    /// <param name="guid">Optional GUID written to the header.</param>
    public static void WriteUcfFile(string pathUcf, string pathFile, string file, int type, string guid)
    {
      // CreateText creates or truncates the target; each WriteLine ends with the writer's newline,
      // Environment.NewLine by default.
      using (StreamWriter sw = File.CreateText(pathUcf))
      {
        sw.WriteLine("::UCFFile::");
        sw.WriteLine("DeviceID=0");
        // Types above 255 are written as hex with four digits: 300 gives "TYPE=0x012C", and 7
        // gives "TYPE=7".
        sw.WriteLine((type > 255) ? "TYPE=0x{0:X4}" : "TYPE={0}", type);
        if (!string.IsNullOrEmpty(guid))
          sw.WriteLine("GUID={0}", guid);
        if (!string.IsNullOrEmpty(file))
          sw.WriteLine("FileName={0}", file);
        sw.WriteLine("END");
      }
      // The writer is disposed first, so the header is flushed and the file released. The payload
      // then follows the END line directly, where DecodeUcfFile and RemoveUcfHeader look for it.
      byte[] fileBytes = File.ReadAllBytes(pathFile);
      using (FileStream fstream = new FileStream(pathUcf, FileMode.Append, FileAccess.Write))
      {
        fstream.Write(fileBytes, 0, fileBytes.Length);
      }
    }
  }

  /// <summary>
  /// Holds the format strings and the three ascending thresholds used by GetDefaultFormat, starting
  /// from the Default constants.
  /// </summary>
  public class WatchFormat
  {
    public string Enumeration { get; set; }
    public string IntegerValue { get; set; }
    public string IntegerValueDimension { get; set; }
    public double Threshold0 { get; set; }
    public double Threshold1 { get; set; }
    public double Threshold2 { get; set; }
    public string Value0 { get; set; }
    public string Value1 { get; set; }
    public string Value2 { get; set; }
    public string Value3 { get; set; }
    public string ValueDimension0 { get; set; }
    public string ValueDimension1 { get; set; }
    public string ValueDimension2 { get; set; }
    public string ValueDimension3 { get; set; }

    public WatchFormat()
    {
      Init();
    }

    /// <summary>
    /// Can be called again to reset every property to its Default constant.
    /// </summary>
    public void Init()
    {
      Enumeration = DefaultEnumeration;
      IntegerValue = DefaultIntegerValue;
      IntegerValueDimension = DefaultIntegerValueDimension;
      Threshold0 = DefaultThreshold0;
      Threshold1 = DefaultThreshold1;
      Threshold2 = DefaultThreshold2;
      Value0 = DefaultValue0;
      Value1 = DefaultValue1;
      Value2 = DefaultValue2;
      Value3 = DefaultValue3;
      ValueDimension0 = DefaultValueDimension0;
      ValueDimension1 = DefaultValueDimension1;
      ValueDimension2 = DefaultValueDimension2;
      ValueDimension3 = DefaultValueDimension3;
    }

    /// <summary>
    /// Each call appends a new "format" child, and Load reads only the first one. Empty strings and
    /// thresholds not above double.Epsilon are omitted; thresholds use the invariant culture, so
    /// 1000 is written as "1000".
    /// </summary>
    public void Save(XmlDocument doc, XmlNode item)
    {
      XmlNode format = item.AppendChild(doc.CreateElement("format"));
      XmlAttributeCollection attributes = format.Attributes;
      if (ReferenceEquals(attributes, null)) return;

      if (!string.IsNullOrEmpty(Enumeration)) attributes.Append(doc.CreateAttribute("enumeration")).InnerText = Enumeration;
      if (!string.IsNullOrEmpty(IntegerValue)) attributes.Append(doc.CreateAttribute("integervalue")).InnerText = IntegerValue;
      if (!string.IsNullOrEmpty(IntegerValueDimension)) attributes.Append(doc.CreateAttribute("integervaluedimension")).InnerText = IntegerValueDimension;
      if (Threshold0 > double.Epsilon) attributes.Append(doc.CreateAttribute("threshold0")).InnerText = Threshold0.ToString(CultureInfo.InvariantCulture);
      if (Threshold1 > double.Epsilon) attributes.Append(doc.CreateAttribute("threshold1")).InnerText = Threshold1.ToString(CultureInfo.InvariantCulture);
      if (Threshold2 > double.Epsilon) attributes.Append(doc.CreateAttribute("threshold2")).InnerText = Threshold2.ToString(CultureInfo.InvariantCulture);
      if (!string.IsNullOrEmpty(Value0)) attributes.Append(doc.CreateAttribute("value0")).InnerText = Value0;
      if (!string.IsNullOrEmpty(Value1)) attributes.Append(doc.CreateAttribute("value1")).InnerText = Value1;
      if (!string.IsNullOrEmpty(Value2)) attributes.Append(doc.CreateAttribute("value2")).InnerText = Value2;
      if (!string.IsNullOrEmpty(Value3)) attributes.Append(doc.CreateAttribute("value3")).InnerText = Value3;
      if (!string.IsNullOrEmpty(ValueDimension0)) attributes.Append(doc.CreateAttribute("valuedimension0")).InnerText = ValueDimension0;
      if (!string.IsNullOrEmpty(ValueDimension1)) attributes.Append(doc.CreateAttribute("valuedimension1")).InnerText = ValueDimension1;
      if (!string.IsNullOrEmpty(ValueDimension2)) attributes.Append(doc.CreateAttribute("valuedimension2")).InnerText = ValueDimension2;
      if (!string.IsNullOrEmpty(ValueDimension3)) attributes.Append(doc.CreateAttribute("valuedimension3")).InnerText = ValueDimension3;

    }

    /// <summary>
    /// Writes the same values as "format"-prefixed attributes on the item itself;
    /// XmlAttributeCollection.Append replaces an attribute of the same name, so repeated calls do
    /// not duplicate them.
    /// </summary>
    public void SaveOld(XmlDocument doc, XmlNode item)
    {
      XmlAttributeCollection attributes = item.Attributes;
      if (ReferenceEquals(attributes, null)) return;

      if (!string.IsNullOrEmpty(Enumeration)) attributes.Append(doc.CreateAttribute("formatenumeration")).InnerText = Enumeration;
      if (!string.IsNullOrEmpty(IntegerValue)) attributes.Append(doc.CreateAttribute("formatintegervalue")).InnerText = IntegerValue;
      if (!string.IsNullOrEmpty(IntegerValueDimension)) attributes.Append(doc.CreateAttribute("formatintegervaluedimension")).InnerText = IntegerValueDimension;
      if (Threshold0 > double.Epsilon) attributes.Append(doc.CreateAttribute("formatthreshold0")).InnerText = Threshold0.ToString(CultureInfo.InvariantCulture);
      if (Threshold1 > double.Epsilon) attributes.Append(doc.CreateAttribute("formatthreshold1")).InnerText = Threshold1.ToString(CultureInfo.InvariantCulture);
      if (Threshold2 > double.Epsilon) attributes.Append(doc.CreateAttribute("formatthreshold2")).InnerText = Threshold2.ToString(CultureInfo.InvariantCulture);
      if (!string.IsNullOrEmpty(Value0)) attributes.Append(doc.CreateAttribute("formatvalue0")).InnerText = Value0;
      if (!string.IsNullOrEmpty(Value1)) attributes.Append(doc.CreateAttribute("formatvalue1")).InnerText = Value1;
      if (!string.IsNullOrEmpty(Value2)) attributes.Append(doc.CreateAttribute("formatvalue2")).InnerText = Value2;
      if (!string.IsNullOrEmpty(Value3)) attributes.Append(doc.CreateAttribute("formatvalue3")).InnerText = Value3;
      if (!string.IsNullOrEmpty(ValueDimension0)) attributes.Append(doc.CreateAttribute("formatvaluedimension0")).InnerText = ValueDimension0;
      if (!string.IsNullOrEmpty(ValueDimension1)) attributes.Append(doc.CreateAttribute("formatvaluedimension1")).InnerText = ValueDimension1;
      if (!string.IsNullOrEmpty(ValueDimension2)) attributes.Append(doc.CreateAttribute("formatvaluedimension2")).InnerText = ValueDimension2;
      if (!string.IsNullOrEmpty(ValueDimension3)) attributes.Append(doc.CreateAttribute("formatvaluedimension3")).InnerText = ValueDimension3;
    }

    /// <summary>
    /// A missing "format" child or missing attribute leaves the current value. An instance that
    /// saved Threshold0 = 0 therefore loads back on a new instance as 1, because zero was never
    /// written.
    /// </summary>
    public void Load(XmlNode item)
    {
      XmlElement format = item.SelectSingleNode("format") as XmlElement;
      if (ReferenceEquals(format, null)) return;

      XmlAttributeCollection attributes = format.Attributes;

      XmlAttribute attr = attributes["enumeration"];
      if (attr != null) Enumeration = attr.InnerText;
      attr = attributes["integervalue"];
      if (attr != null) IntegerValue = attr.InnerText;
      attr = attributes["integervaluedimension"];
      if (attr != null) IntegerValueDimension = attr.InnerText;
      XmlAttribute attr2 = attributes["threshold0"];
      if (attr2 != null) Threshold0 = ConvertString.ToDouble(attr2.InnerText);
      attr2 = attributes["threshold1"];
      if (attr2 != null) Threshold1 = ConvertString.ToDouble(attr2.InnerText);
      attr2 = attributes["threshold2"];
      if (attr2 != null) Threshold2 = ConvertString.ToDouble(attr2.InnerText);
      attr = attributes["value0"];
      if (attr != null) Value0 = attr.InnerText;
      attr = attributes["value1"];
      if (attr != null) Value1 = attr.InnerText;
      attr = attributes["value2"];
      if (attr != null) Value2 = attr.InnerText;
      attr = attributes["value3"];
      if (attr != null) Value3 = attr.InnerText;
      XmlAttribute attr3 = attributes["valuedimension0"];
      if (attr3 != null) ValueDimension0 = attr3.InnerText;
      attr3 = attributes["valuedimension1"];
      if (attr3 != null) ValueDimension1 = attr3.InnerText;
      attr3 = attributes["valuedimension2"];
      if (attr3 != null) ValueDimension2 = attr3.InnerText;
      attr3 = attributes["valuedimension3"];
      if (attr3 != null) ValueDimension3 = attr3.InnerText;
    }

    /// <summary>
    /// A node that is not an XmlElement is ignored; otherwise the prefixed attributes written by
    /// SaveOld are read, with the same keep-if-missing rule as Load.
    /// </summary>
    public void LoadOld(XmlNode item)
    {
      XmlElement item2 = item as XmlElement;
      if (item2 == null) return;
      XmlAttributeCollection attributes = item2.Attributes;

      XmlAttribute attr = attributes["formatenumeration"];
      if (attr != null) Enumeration = attr.InnerText;
      attr = attributes["formatintegervalue"];
      if (attr != null) IntegerValue = attr.InnerText;
      attr = attributes["formatintegervaluedimension"];
      if (attr != null) IntegerValueDimension = attr.InnerText;
      XmlAttribute attr2 = attributes["formatthreshold0"];
      if (attr2 != null) Threshold0 = ConvertString.ToDouble(attr2.InnerText);
      attr2 = attributes["formatthreshold1"];
      if (attr2 != null) Threshold1 = ConvertString.ToDouble(attr2.InnerText);
      attr2 = attributes["formatthreshold2"];
      if (attr2 != null) Threshold2 = ConvertString.ToDouble(attr2.InnerText);
      attr = attributes["formatvalue0"];
      if (attr != null) Value0 = attr.InnerText;
      attr = attributes["formatvalue1"];
      if (attr != null) Value1 = attr.InnerText;
      attr = attributes["formatvalue2"];
      if (attr != null) Value2 = attr.InnerText;
      attr = attributes["formatvalue3"];
      if (attr != null) Value3 = attr.InnerText;
      XmlAttribute attr3 = attributes["formatvaluedimension0"];
      if (attr3 != null) ValueDimension0 = attr3.InnerText;
      attr3 = attributes["formatvaluedimension1"];
      if (attr3 != null) ValueDimension1 = attr3.InnerText;
      attr3 = attributes["formatvaluedimension2"];
      if (attr3 != null) ValueDimension2 = attr3.InnerText;
      attr3 = attributes["formatvaluedimension3"];
      if (attr3 != null) ValueDimension3 = attr3.InnerText;
    }

    /// <summary>
    /// Init values for the properties; Save skips values that are empty or not positive.
    /// </summary>
    public const string DefaultEnumeration = "+++++++++++++++++++++++++++++";
    public const string DefaultIntegerValue = "====0";
    public const string DefaultIntegerValueDimension = "====0%%%%";
    public const double DefaultThreshold0 = 1;
    public const double DefaultThreshold1 = 10;
    public const double DefaultThreshold2 = 1000;
    public const string DefaultValue0 = "====0.0=";
    public const string DefaultValue1 = "====0.0=";
    public const string DefaultValue2 = "====0.0#";
    public const string DefaultValue3 = "====0";
    public const string DefaultValueDimension0 = "====0.0=%%%%";
    public const string DefaultValueDimension1 = "====0.0=%%%%";
    public const string DefaultValueDimension2 = "====0.0#%%%%";
    public const string DefaultValueDimension3 = "====0%%%%";

    /// <summary>
    /// Picks one of the stored format strings for a watch item from its enumeration key, its member
    /// data type, its member enum type and its upper limit.
    /// </summary>
    internal string GetDefaultFormat(WatchItem wi, Objects.ObjectTypeDescription otd, Objects.ObjectInstanceData oida, ObjectId inherit)
    {
      string enumtype = wi.EnumerationKey;
      // A non-blank enumeration key on the item decides at once, before any lookups.
      if (!string.IsNullOrWhiteSpace(enumtype)) return Enumeration;

      // The inherit id replaces the item's own object id when ObjectId.IsValid accepts it.
      ObjectId objid = ObjectId.IsValid(inherit) ? inherit : wi.ObjectId;
      MDT_DATATYPES datatypemd = MDT_DATATYPES.MDT_EMPTY;
      // Without a type description or a matching member, the data type stays MDT_EMPTY.
      if (!ReferenceEquals(otd, null))
      {
        Objects.MemberDescription md = otd.Get(objid.Type, wi.MemberRead);
        if (!ReferenceEquals(md, null)) datatypemd = Objects.MemberDescription.GetEnumDataType(md.DataType);
      }

      EnumType enummid = EnumType.Unknown;
      // The instance data is keyed by an ObjectId built from objid and MemberRead; without a match
      // the enum type stays Unknown.
      if (!ReferenceEquals(oida, null))
      {
        ObjectId memberid = new ObjectId(objid, wi.MemberRead);
        Objects.MemberInstanceData mid = oida.Get(memberid);
        if (!ReferenceEquals(mid, null)) enummid = Objects.MemberInstanceData.GetEnumType(mid.EnumType);
      }

      double tr = wi.UpperLimit;
      // Enumeration and Dimension are handled here; every other enum type, Unknown included, falls
      // through to the plain value formats below.
      switch (enummid)
      {
        case EnumType.Enumeration: return Enumeration;
        case EnumType.Dimension:
          if (Objects.MemberDescription.IsIntegerDataType(datatypemd)) return IntegerValueDimension;
          // Thresholds are checked in order with a strict less-than. With the defaults 1, 10 and
          // 1000, an upper limit of 0.5 picks ValueDimension0, 5 picks 1, 500 picks 2, and exactly
          // 1000 picks 3.
          if (tr < Threshold0) return ValueDimension0;
          if (tr < Threshold1) return ValueDimension1;
          if (tr < Threshold2) return ValueDimension2;
          return ValueDimension3;
      }

      // Same integer test and threshold ladder as the Dimension case, using the non-dimension
      // strings: an upper limit of 5 picks Value1 with default thresholds.
      if (Objects.MemberDescription.IsIntegerDataType(datatypemd)) return IntegerValue;
      if (tr < Threshold0) return Value0;
      if (tr < Threshold1) return Value1;
      if (tr < Threshold2) return Value2;
      return Value3;
    }
  }
}
