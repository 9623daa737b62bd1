/*
 * Holds one page of watch entries (the Items list of WatchPageItem) plus page-level settings, and
 * converts pages to and from XML strings tagged with Key. Writing goes through Data or
 * DataMultiple, which build a "data" element with a key attribute and one or more "page" children,
 * then let Save fill each page. Reading goes through WatchData.GetData, then Load, then the "inst"
 * attribute. Save omits settings still at the defaults set by Init, and Init runs before Load on
 * each read path, so omitted attributes come back as those defaults. Other members walk Items to
 * change security levels, language keys and units, and to build cov maps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Globalization;
namespace EvveDex
{
  public class WatchPage : ICloneable
  {
    /// <summary>
    /// Passed to WatchData.GetData and WatchData.HasData, and written as the key attribute of every
    /// data element built here, so the reading and writing paths must use the same value.
    /// </summary>
    const string Key = "{B965A684-449C-49EE-B943-94BCADFE5A26}";
    public WatchPage() { Init(); }
    /// <summary>
    /// Builds a deep copy through Copy rather than Init, so every field Copy assigns comes from wp.
    /// </summary>
    public WatchPage( WatchPage wp ) { Copy( wp ); }
    /// <summary>
    /// Init runs first so that the early returns below leave a default page when the string is not
    /// recognised or has no page child.
    /// </summary>
    public WatchPage( string data )
    {
      Init();
      // Only the first "page" child of the returned node is loaded; any further pages are ignored
      // here and are read by DataMultiple(string) instead.
      XmlNode doc = WatchData.GetData( data, Key );
      if ( object.ReferenceEquals( doc, null ) )
        return;
      XmlNode page = doc.SelectSingleNode( "page" );
      if ( object.ReferenceEquals( page, null ) )
        return;
      // Load does not read "inst", so Instance is set afterwards from the attributes.
      Load( page, false );
      XmlAttributeCollection attrs = doc.Attributes;
      if ( object.ReferenceEquals( attrs, null ) )
        return;
      // Example: a string from DataMultiple(wps, 3, gtd) whose page has no inst attribute gives
      // this page Instance 3 from the data element.
      XmlAttribute instattr = page.Attributes != null && page.Attributes["inst"] != null ? page.Attributes["inst"] : attrs["inst"];
      // The instance is read from the page element, where Data writes it, falling back to the
      // data element.
      if ( instattr != null )
        Instance = ConvertString.ToInt32( instattr.InnerText );
    }
    /// <summary>
    /// Sets the values that Save treats as absent: -1 for security levels and mappings, 0 for Hmi,
    /// 0.1 for Cov1 and Cov2, and empty strings, so a new page serialises with few attributes.
    /// </summary>
    void Init()
    {
      Name = string.Empty;
      Home = string.Empty;
      Hmi = 0;
      ObjectId = null;
      EnableObjectId = null;
      Inherited = false;
      Cov1 = 0.1f;
      Cov2 = 0.1f;
      MappingJson = -1;
      MappingCloud = -1;
      SecurityLevel = -1;
      SecurityLevelWrite = -1;
      ColumnWidths = string.Empty;
      // Load sets "object" rather than "page" when the description attribute is missing, so the
      // two paths give different defaults.
      Description = "page";
      ObjectText = string.Empty;
      // Load calls Items.Clear, so a page must have gone through Init or Copy before Load is
      // called.
      Items = new List<WatchPageItem>();
      Instance = -1;
      FileData = string.Empty;
      TextName = string.Empty;
      Avail = true;
      Exists = true;
    }
    /// <summary>
    /// wp and wp.Items must be non-null. Each WatchPageItem is copied through its own copy
    /// constructor, so adding or removing entries on one page's list does not change the other's,
    /// while ObjectId values are assigned as they are.
    /// </summary>
    public void Copy( WatchPage wp )
    {
      Name = wp.Name;
      Root = wp.Root;
      Home = wp.Home;
      Hmi = wp.Hmi;
      ObjectId = wp.ObjectId;
      EnableObjectId = wp.EnableObjectId;
      Inherited = wp.Inherited;
      Cov1 = wp.Cov1;
      Cov2 = wp.Cov2;
      Description = wp.Description;
      ObjectText = wp.ObjectText;
      SecurityLevel = wp.SecurityLevel;
      SecurityLevelWrite = wp.SecurityLevelWrite;
      MappingJson = wp.MappingJson;
      MappingCloud = wp.MappingCloud;
      ColumnWidths = wp.ColumnWidths;
      Items = new List<WatchPageItem>( wp.Items.Count );
      foreach ( WatchPageItem wpi in wp.Items )
        Items.Add( new WatchPageItem( wpi ) );
      Instance = wp.Instance;
      TextName = wp.TextName;
      FileData = wp.FileData;
      InheritObjectId = wp.InheritObjectId;
      Avail = wp.Avail;
      Exists = wp.Exists;
    }
    /// <summary>
    /// Same as the string constructor; yields a default page when the data is not recognised.
    /// </summary>
    public static WatchPage Create( string data )
    {
      return new WatchPage( data );
    }
    public string Name { get; set; }
    public bool Root { get; set; }
    public string Home { get; set; }
    public int Hmi { get; set; }
    public ObjectId ObjectId { get; set; }
    public ObjectId EnableObjectId { get; set; }
    public bool Inherited { get; set; }
    public float Cov1 { get; set; }
    public float Cov2 { get; set; }
    public string Description { get; set; }
    public string ObjectText { get; set; }
    public string EnableValue { get; set; }
    public string ColumnWidths { get; set; }
    public int SecurityLevel { get; set; }
    public int SecurityLevelWrite { get; set; }
    public int MappingJson { get; set; }
    public int MappingCloud { get; set; }
    public List<WatchPageItem> Items { get; set; }
    public int Instance { get; set; }
    public string TextName { get; set; }
    public string FileData { get; set; }
    public ObjectId InheritObjectId { get; set; }
    public bool Avail { get; set; }
    public bool Exists { get; set; }
    /// <summary>
    /// Root pages are always visible. A non-root page needs Avail, at least one item with Avail,
    /// and a passing level check; for example a non-root page with no items gives false at any
    /// level.
    /// </summary>
    public bool IsVisible( int level )
    {
      if ( !Root )
        if ( Avail )
          if ( Items.Any( i => i.Avail ) )
            return IsVisibleLevel( level );
      return Root;
    }
    /// <summary>
    /// A negative value on either side turns the check off; otherwise the page is visible when
    /// level is at most SecurityLevel. Example with SecurityLevel 2: level 1 or 2 gives true, level
    /// 3 gives false.
    /// </summary>
    public bool IsVisibleLevel( int level )
    {
      return SecurityLevel < 0 || level < 0 || !( SecurityLevel < level );
    }
    /// <summary>
    /// Returns true when any entry's Item matches wi by WatchItem.Equals; the entries' Avail flags
    /// are not checked.
    /// </summary>
    public bool IsItemAvail( WatchItem wi )
    {
      WatchPageItem wpi = Items.Find( p => !object.ReferenceEquals( p.Item, null ) && WatchItem.Equals( p.Item, wi ) );
      return !object.ReferenceEquals( wpi, null );
    }
    /// <summary>
    /// Exact, case-sensitive match; a page loaded without a description attribute counts as object
    /// text.
    /// </summary>
    public bool IsObjectText { get { return string.Equals( Description, "object" ); } }
    /// <summary>
    /// Returns the smallest positive Id that no entry uses. Example: Ids 1, 2 and 4 give 3; after
    /// Load numbers n entries as 1..n this gives n + 1.
    /// </summary>
    public int NewItemId
    {
      get
      {
        for ( int id = 1; ; ++id )
          if ( Items.All( wpi => !( wpi.Id == id ) ) )
            return id;
      }
    }
    public override string ToString()
    {
      return Name;
    }
    /// <summary>
    /// Equality is by Name only, so two pages with the same Name are equal even if their items
    /// differ.
    /// </summary>
    public override bool Equals( object obj )
    {
      return WatchPage.Equals( this, obj as WatchPage );
    }
    /// <summary>
    /// Uses Name to stay consistent with Equals.
    /// </summary>
    public override int GetHashCode()
    {
      return Name.GetHashCode();
    }
    /// <summary>
    /// A deep copy through the copy constructor, including new WatchPageItem objects.
    /// </summary>
    public object Clone()
    {
      return new WatchPage( this );
    }
    /// <summary>
    /// Either argument null gives false, including when both are null; otherwise reference identity
    /// or an ordinal Name match.
    /// </summary>
    public static bool Equals( WatchPage a, WatchPage b )
    {
      if ( object.ReferenceEquals( a, null ) || object.ReferenceEquals( b, null ) )
        return false;
      return object.ReferenceEquals( a, b ) || string.Equals( a.Name, b.Name );
    }
    /// <summary>
    /// Without ignorePage only the key is checked. With ignorePage, the first page is loaded and
    /// the result is false when its Name equals ignorePage by ordinal, case-sensitive comparison.
    /// Example: ignorePage "Main" and page id "Main" give false, page id "main" gives true.
    /// </summary>
    public static bool HasData( string data, string ignorePage = null )
    {
      if ( string.IsNullOrEmpty( ignorePage ) )
        return WatchData.HasData( data, Key );
      XmlNode doc = WatchData.GetData( data, Key, "page" );
      if ( object.ReferenceEquals( doc, null ) )
        return false;
      WatchPage wp = new WatchPage();
      wp.Load( doc, false );
      return !string.Equals( ignorePage, wp.Name, StringComparison.Ordinal );
    }
    /// <summary>
    /// Returns how many fields were changed on the page and on all items. A negative old or new
    /// level changes nothing and returns 0. Example: SecurityLevel and SecurityLevelWrite both 2,
    /// called with (2, 5), gives 2 plus the items' counts.
    /// </summary>
    public int ChangeSecurityLevel( int levelOld, int levelNew )
    {
      int count = 0;
      if ( levelOld < 0 || levelNew < 0 )
        return count;
      if ( SecurityLevel == levelOld )
      {
        SecurityLevel = levelNew;
        ++count;
      }
      if ( SecurityLevelWrite == levelOld )
      {
        SecurityLevelWrite = levelNew;
        ++count;
      }
      count += Items.Sum( item => item.ChangeSecurityLevel( levelOld, levelNew ) );
      return count;
    }
    /// <summary>
    /// Single-page form. inst, filedata and inheritobjectid are written here because Save does not
    /// write them; an Instance of -1 is omitted, so a reader keeps its default of -1.
    /// </summary>
    public string Data
    {
      get
      {
        XmlDocument doc = new XmlDocument { PreserveWhitespace = false };
        doc.AppendChild( doc.CreateXmlDeclaration( "1.0", "utf-16", string.Empty ) );
        XmlNode data = doc.AppendChild( doc.CreateElement( "data" ) );
        XmlAttributeCollection attrs = data.Attributes;
        if ( !object.ReferenceEquals( attrs, null ) )
          attrs.Append( doc.CreateAttribute( "key" ) ).InnerText = Key;
        XmlNode page = data.AppendChild( doc.CreateElement( "page" ) );
        attrs = page.Attributes;
        if ( !object.ReferenceEquals( attrs, null ) )
        {
          if ( Instance >= 0 )
            attrs.Append( doc.CreateAttribute( "inst" ) ).InnerText = Instance.ToString( CultureInfo.InvariantCulture );
          if ( !string.IsNullOrEmpty( FileData ) )
            attrs.Append( doc.CreateAttribute( "filedata" ) ).InnerText = FileData;
          if ( ObjectId.IsValid( InheritObjectId ) )
            attrs.Append( doc.CreateAttribute( "inheritobjectid" ) ).InnerText = InheritObjectId.BuildNoMember();
        }
        List<string> langkeys = new List<string>();
        Save( doc, page, langkeys );
        return doc.InnerXml;
      }
    }
    /// <summary>
    /// Multi-page form. instance goes on the data element as the default for all pages, and a
    /// page's own Instance is written only when it is 0 or more. gtd must be non-null.
    /// </summary>
    public static string DataMultiple( IEnumerable<WatchPage> wps, int instance, GlobalText gtd )
    {
      XmlDocument doc = new XmlDocument { PreserveWhitespace = false };
      doc.AppendChild( doc.CreateXmlDeclaration( "1.0", "utf-16", string.Empty ) );
      XmlNode data = doc.AppendChild( doc.CreateElement( "data" ) );
      XmlAttributeCollection attrs = data.Attributes;
      if ( !object.ReferenceEquals( attrs, null ) )
      {
        attrs.Append( doc.CreateAttribute( "key" ) ).InnerText = Key;
        attrs.Append( doc.CreateAttribute( "inst" ) ).InnerText = instance.ToString( CultureInfo.InvariantCulture );
      }
      // One key list is shared by all pages, so each language key is collected once across the
      // whole set before gtd.Save uses it.
      List<string> langkeys = new List<string>();
      // 1. Pages
      foreach ( WatchPage wp in wps )
      {
        XmlNode page = data.AppendChild( doc.CreateElement( "page" ) );
        attrs = page.Attributes;
        if ( !object.ReferenceEquals( attrs, null ) )
        {
          if ( wp.Instance >= 0 )
            attrs.Append( doc.CreateAttribute( "inst" ) ).InnerText = wp.Instance.ToString( CultureInfo.InvariantCulture );
          if ( !string.IsNullOrEmpty( wp.FileData ) )
            attrs.Append( doc.CreateAttribute( "filedata" ) ).InnerText = wp.FileData;
          if ( ObjectId.IsValid( wp.InheritObjectId ) )
            attrs.Append( doc.CreateAttribute( "inheritobjectid" ) ).InnerText = wp.InheritObjectId.BuildNoMember();
        }
        wp.Save( doc, page, langkeys );
      }
      // 2. GlobalText
      gtd.Save( doc, data, langkeys );
      return doc.InnerXml;
    }
    /// <summary>
    /// Returns an empty list when the data is not recognised. Each page starts with the data
    /// element's inst and is overridden by its own inst attribute. Language content is loaded only
    /// when both check and lang are supplied.
    /// </summary>
    public static List<WatchPage> DataMultiple( string data, GlobalText check = null, GlobalText lang = null )
    {
      List<WatchPage> res = new List<WatchPage>();
      XmlNode doc = WatchData.GetData( data, Key );
      if ( object.ReferenceEquals( doc, null ) )
        return res;
      int inst = -1;
      if ( doc.Attributes != null )
      {
        XmlAttribute instattr = doc.Attributes["inst"];
        if ( instattr != null )
          inst = ConvertString.ToInt32( instattr.InnerText );
      }
      XmlNodeList pages = doc.SelectNodes( "page" );
      if ( !object.ReferenceEquals( pages, null ) )
        foreach ( XmlNode page in pages.Cast<XmlNode>() )
        {
          WatchPage wp = new WatchPage();
          wp.Load( page, false );
          wp.Instance = inst;
          if ( page.Attributes != null )
          {
            XmlAttribute instattr = page.Attributes["inst"];
            if ( instattr != null )
              wp.Instance = ConvertString.ToInt32( instattr.InnerText );
          }
          res.Add( wp );
        }
      if ( !object.ReferenceEquals( check, null ) && !object.ReferenceEquals( lang, null ) )
      {
        // Reads the "languages" content from the data node and hands it to lang together with
        // check.Content.
        Dictionary<string, string[]> content = GlobalText.Load( doc, "languages" );
        lang.Add( check.Content, content );
      }
      return res;
    }
    /// <summary>
    /// Writes the page's own settings as attributes on page, then a name element, then one child
    /// element per entry. A setting is written only when it differs from its Init default; for
    /// example Hmi only when above 0, and levels and mappings only when 0 or more.
    /// </summary>
    public void Save( XmlDocument doc, XmlNode page, IList<string> langkeys = null )
    {
      XmlAttributeCollection attrs = page.Attributes;
      if ( !object.ReferenceEquals( attrs, null ) )
      {
        // Name is stored as "id"; Load also accepts the attribute "name".
        if ( !string.IsNullOrEmpty( Name ) )
          attrs.Append( doc.CreateAttribute( "id" ) ).InnerText = Name.ToString( CultureInfo.InvariantCulture );
        if ( Root )
          attrs.Append( doc.CreateAttribute( "root" ) ).InnerText = "1";
        if ( !string.IsNullOrEmpty( Home ) )
          attrs.Append( doc.CreateAttribute( "home" ) ).InnerText = Home.ToString( CultureInfo.InvariantCulture );
        if ( ObjectId.IsValid( EnableObjectId ) )
          attrs.Append( doc.CreateAttribute( "enableobjectid" ) ).InnerText = EnableObjectId.Build();
        if ( Hmi > 0 )
          attrs.Append( doc.CreateAttribute( "hmi" ) ).InnerText = Hmi.ToString( CultureInfo.InvariantCulture );
        if ( SecurityLevel >= 0 )
          attrs.Append( doc.CreateAttribute( "seclevel" ) ).InnerText = SecurityLevel.ToString( CultureInfo.InvariantCulture );
        if ( SecurityLevelWrite >= 0 )
          attrs.Append( doc.CreateAttribute( "seclevelwrite" ) ).InnerText = SecurityLevelWrite.ToString( CultureInfo.InvariantCulture );
        if ( Inherited )
          attrs.Append( doc.CreateAttribute( "inherit" ) ).InnerText = "1";
        // Within float.Epsilon of 0.1 is treated as the default and omitted; for example Cov1 0.5
        // writes cov1 and Cov1 0.1 writes nothing.
        if ( Math.Abs( Cov1 - 0.1f ) > float.Epsilon )
          attrs.Append( doc.CreateAttribute( "cov1" ) ).InnerText = ConvertString.ToString( Cov1 );
        if ( Math.Abs( Cov2 - 0.1f ) > float.Epsilon )
          attrs.Append( doc.CreateAttribute( "cov2" ) ).InnerText = ConvertString.ToString( Cov2 );
        if ( MappingJson >= 0 )
          attrs.Append( doc.CreateAttribute( "mapjson" ) ).InnerText = MappingJson.ToString( CultureInfo.InvariantCulture );
        if ( MappingCloud >= 0 )
          attrs.Append( doc.CreateAttribute( "mapcloud" ) ).InnerText = MappingCloud.ToString( CultureInfo.InvariantCulture );
        if ( !string.IsNullOrEmpty( Description ) )
          attrs.Append( doc.CreateAttribute( "description" ) ).InnerText = Description.ToString( CultureInfo.InvariantCulture );
        if ( ObjectId.IsValid( ObjectId ) )
          attrs.Append( doc.CreateAttribute( "objectid" ) ).InnerText = ObjectId.BuildNoMember();
        if ( !string.IsNullOrEmpty( ObjectText ) )
        {
          attrs.Append( doc.CreateAttribute( "objecttext" ) ).InnerText = ObjectText.ToString( CultureInfo.InvariantCulture );
          // Each language key in ObjectText is added once, so keys already collected from earlier
          // pages are not repeated.
          if ( !object.ReferenceEquals( langkeys, null ) )
            foreach ( string k in GlobalText.GetKeysFromText( ObjectText ).Where( k => !langkeys.Contains( k ) ) )
              langkeys.Add( k );
        }
      }
      // Name
      XmlNode name = page.AppendChild( doc.CreateElement( "name" ) );
      // The name element is always written with language -1, which is the value Load needs to read
      // TextName back; its text is left empty when TextName is empty.
      if ( !object.ReferenceEquals( name, null ) && name.Attributes != null )
      {
        name.Attributes.Append( doc.CreateAttribute( "language" ) ).InnerText = "-1";
        if ( !string.IsNullOrEmpty( TextName ) )
          name.InnerText = TextName;
      }
      // Items
      foreach ( WatchPageItem wpi in Items )
      {
        // Text is checked last, so an entry holding both a Text and an Item is written as "text";
        // an entry with neither is written as "page".
        string typename = "page";
        if ( !object.ReferenceEquals( wpi.Item, null ) )
          typename = "item";
        if ( !object.ReferenceEquals( wpi.Text, null ) )
          typename = "text";
        XmlNode item = page.AppendChild( doc.CreateElement( typename ) );
        wpi.Save( doc, item, langkeys );
      }
    }
    /// <summary>
    /// Attributes that are missing leave the current values as they are, except that Description
    /// becomes "object" and Items is rebuilt. Fallback names are read when the main ones are
    /// missing: name for id, seclevelread for seclevel, text for objecttext, and langkey for
    /// languagekey. Returns true when seclevelread or a language key attribute was used. old is
    /// passed on to each WatchPageItem.
    /// </summary>
    public bool Load( XmlNode page, bool old )
    {
      bool langkeys = false;
      int id = 1;
      XmlAttributeCollection attrs = page.Attributes;
      if ( object.ReferenceEquals( attrs, null ) )
        return false;
      XmlAttribute nameattr = attrs["id"];
      if ( nameattr != null )
        Name = nameattr.InnerText;
      else
      {
        nameattr = attrs["name"];
        if ( nameattr != null )
          Name = nameattr.InnerText;
      }
      // Any number above 0 counts as true; "0" or a negative value gives false.
      XmlAttribute rootattr = attrs["root"];
      if ( rootattr != null )
        Root = ConvertString.ToInt32( rootattr.InnerText ) > 0;
      XmlAttribute homeattr = attrs["home"];
      if ( homeattr != null )
        Home = homeattr.InnerText;
      XmlAttribute hmiattr = attrs["hmi"];
      if ( hmiattr != null )
        Hmi = ConvertString.ToInt32( hmiattr.InnerText );
      XmlAttribute inhattr = attrs["inherit"];
      if ( inhattr != null )
        Inherited = ConvertString.ToInt32( inhattr.InnerText ) > 0;
      XmlAttribute cov1attr = attrs["cov1"];
      if ( cov1attr != null )
        Cov1 = ConvertString.ToSingle( cov1attr.InnerText );
      XmlAttribute cov2attr = attrs["cov2"];
      if ( cov2attr != null )
        Cov2 = ConvertString.ToSingle( cov2attr.InnerText );
      XmlAttribute mapjsonattr = attrs["mapjson"];
      if ( mapjsonattr != null )
        MappingJson = ConvertString.ToInt32( mapjsonattr.InnerText );
      XmlAttribute mapcloudattr = attrs["mapcloud"];
      if ( mapcloudattr != null )
        MappingCloud = ConvertString.ToInt32( mapcloudattr.InnerText );
      XmlAttribute secattr = attrs["seclevel"];
      if ( secattr != null )
        SecurityLevel = ConvertString.ToInt32( secattr.InnerText );
      else
      {
        secattr = attrs["seclevelread"];
        if ( secattr != null )
        {
          SecurityLevel = ConvertString.ToInt32( secattr.InnerText );
          langkeys = true;
        }
      }
      secattr = attrs["seclevelwrite"];
      if ( secattr != null )
        SecurityLevelWrite = ConvertString.ToInt32( secattr.InnerText );
      XmlAttribute objattr = attrs["objectid"];
      if ( objattr != null )
        ObjectId = new ObjectId( objattr.InnerText, 65535 );
      XmlAttribute enobjattr = attrs["enableobjectid"];
      if ( enobjattr != null )
      {
        // A full id is kept as read; otherwise it is rebuilt with MemberPresentValue as its member.
        ObjectId eoi = new ObjectId( enobjattr.InnerText, -1 );
        if ( !eoi.IsValidFull() )
          eoi = new ObjectId( eoi, ObjectId.MemberPresentValue );
        EnableObjectId = eoi;
      }
      XmlAttribute txtattr = attrs["objecttext"];
      if ( txtattr != null )
        ObjectText = txtattr.InnerText;
      else
      {
        txtattr = attrs["text"];
        if ( txtattr != null )
          ObjectText = txtattr.InnerText;
      }
      // A language key replaces any ObjectText already read from objecttext or text with the
      // global key made from it.
      XmlAttribute txtlangkeyattr = attrs["languagekey"];
      if ( txtlangkeyattr != null )
      {
        ObjectText = GlobalText.CreateGlobalKey( txtlangkeyattr.InnerText );
        langkeys = true;
      }
      else
      {
        txtlangkeyattr = attrs["langkey"];
        if ( txtlangkeyattr != null )
        {
          ObjectText = GlobalText.CreateGlobalKey( txtlangkeyattr.InnerText );
          langkeys = true;
        }
      }
      XmlAttribute descrattr = attrs["description"];
      Description = descrattr != null ? descrattr.InnerText : "object";
      XmlAttribute fileattr = attrs["filedata"];
      if ( fileattr != null )
        FileData = fileattr.InnerText;
      XmlAttribute inheritoboattr = attrs["inheritobjectid"];
      if ( inheritoboattr != null )
        InheritObjectId = new ObjectId( inheritoboattr.InnerText, -1 );
      // Capacity is set to the child count, which is an upper bound because the name element and
      // any other children are skipped. Entries are numbered from 1 in document order.
      Items.Clear();
      Items.Capacity = page.ChildNodes.Count;
      foreach ( XmlNode i in page.ChildNodes.Cast<XmlNode>().Where( it => string.Equals( it.Name, "page" )
                                                                      || string.Equals( it.Name, "item" )
                                                                      || string.Equals( it.Name, "text" ) ) )
        Items.Add( new WatchPageItem( i, old ) { Id = id++ } );
      // TextName is taken only when the language attribute parses to a negative number, matching
      // the -1 that Save writes.
      XmlNode name = page.SelectSingleNode( "name" );
      if ( !object.ReferenceEquals( name, null ) )
      {
        XmlAttribute langattr = name.Attributes[ "language" ];
        if ( !object.ReferenceEquals( langattr, null ) )
        {
          int lang = Convert.ToInt32( langattr.InnerText );
          if ( lang < 0 )
            TextName = name.InnerText;
        }
      }
      return langkeys;
    }
    /// <summary>
    /// Update List
    /// </summary>
    public void UpdateList( IList<WatchItem> items )
    {
      // Does nothing for a null list or for Inherited pages. For each entry with an Item, an equal
      // WatchItem already in items replaces the entry's own object, so pages end up sharing one
      // instance; otherwise the entry's item is appended to items. Each item is then passed to
      // WatchData.UpdatePage with this page.
      if ( !object.ReferenceEquals( items, null ) )
        if ( !Inherited )
          foreach ( WatchPageItem wpi in Items )
          {
            WatchItem item = wpi.Item;
            if ( !object.ReferenceEquals( item, null ) )
            {
              // IndexOf matches items through WatchItem's Equals, not by reference.
              int id = items.IndexOf( item );
              if ( id >= 0 )
              {
                item = items[ id ];
                wpi.Item = item;
              }
              else
                items.Add( item );
              WatchData.UpdatePage( item, this );
            }
          }
    }
    /// <summary>
    /// Update List if Inherited
    /// </summary>
    public void UpdateList()
    {
      // Only for Inherited pages, and the list is built from this page's own entries. Example: two
      // entries holding distinct but equal WatchItems both end up pointing at the first one.
      if ( !Inherited )
        return;
      List<WatchItem> items = Items.Where( i => !object.ReferenceEquals( i.Item, null ) ).Select( i => i.Item ).ToList();
      foreach ( WatchPageItem wpi in Items )
      {
        WatchItem item = wpi.Item;
        if ( !object.ReferenceEquals( item, null ) )
        {
          int id = items.IndexOf( item );
          if ( id >= 0 )
            wpi.Item = items[ id ];
          else
            items.Add( item );
        }
      }
    }
    /// <summary>
    /// Items that are not available, have no Item, or have CovType No are skipped. The rest are
    /// grouped into one WatchCovMap per ObjectId. On an Inherited page with a valid inherit id, all
    /// of them share the single map for inherit.
    /// </summary>
    public List<WatchCovMap> GetCovMap( ObjectId inherit )
    {
      List<WatchCovMap> res = new List<WatchCovMap>( Items.Count );
      bool isinherit = Inherited && ObjectId.IsValid( inherit );
      // Sammle Liste von Items mit unterschiedliche Geräten
      foreach ( WatchItem wi in Items.Where( i => i.Avail ).Select( i => i.Item ).Where( i => !object.ReferenceEquals( i, null ) && !( i.CovType == CovType.No ) ) )
      {
        ObjectId oi = isinherit ? inherit : wi.ObjectId;
        // The new map is used only to look up an equal one already in res; when one exists, that
        // existing map receives the update.
        WatchCovMap wcm = new WatchCovMap( oi );
        int id = res.IndexOf( wcm );
        if ( id < 0 )
          res.Add( wcm );
        else
          wcm = res[ id ];
        // Cov is read before CovReset, so a second call without new changes passes the reset
        // values.
        wcm.Update( wi, wi.Cov );
        wi.CovReset();
      }
      // Each map is updated with the page only after all items have been added to it.
      foreach ( WatchCovMap wcm in res )
        wcm.Update( this );
      return res;
    }
    public void InitCovValues()
    {
      // Unlike GetCovMap, the entries' Avail flags are not checked here, so unavailable items are
      // also initialised and reset.
      foreach ( WatchItem wi in Items.Select( wpi => wpi.Item ).Where( wi => !object.ReferenceEquals( wi, null ) && !( wi.CovType == CovType.No ) ) )
      {
        wi.InitItemValues();
        wi.CovReset();
      }
    }
    /// <summary>
    /// Returns this page's own instance that equals wi, which may be a different object from wi, or
    /// null when no entry matches.
    /// </summary>
    public WatchItem LookupItem( WatchItem wi )
    {
      WatchPageItem wpi = Items.FirstOrDefault( w => WatchItem.Equals( w.Item, wi ) );
      if ( object.ReferenceEquals( wpi, null ) )
        return null;
      return wpi.Item;
    }
    public void ReplaceLanguageKey( string keyold, string keynew )
    {
      // An empty or null result leaves ObjectText unchanged; the items are processed either way.
      string res = GlobalText.ReplaceKeyInText( ObjectText, keyold, keynew );
      if ( !string.IsNullOrEmpty( res ) )
        ObjectText = res;
      foreach ( WatchPageItem wpi in Items )
        wpi.ReplaceLanguageKey( keyold, keynew );
    }
    public void ReplaceLanguageKeys( IDictionary<string, string> keys )
    {
      // Keys are replaced one by one in dictionary order, so chained pairs such as a to b and b to
      // c can cascade depending on that order.
      foreach ( KeyValuePair<string, string> kv in keys )
        ReplaceLanguageKey( kv.Key, kv.Value );
    }
    /// <summary>
    /// Each unit id appears once, with the name first seen for it: the page's ObjectId comes first,
    /// then each entry's item and text in list order. A new dictionary is built on every read.
    /// </summary>
    public System.Collections.Generic.IDictionary<ushort, string> ItemUnits
    {
      get
      {
        Dictionary<ushort, string> dict = new Dictionary<ushort, string>();
        if ( ObjectId.IsValid( ObjectId ) )
        {
          Tuple<ushort, string> unit = ObjectId.Unit;
          if ( !dict.ContainsKey( unit.Item1 ) )
            dict.Add( unit.Item1, unit.Item2 );
        }
        foreach ( WatchPageItem wpi in Items )
        {
          WatchItem wi = wpi.Item;
          WatchText wt = wpi.Text;
          if ( !object.ReferenceEquals( wi, null ) && ObjectId.IsValid( wi.ObjectId ) )
          {
            Tuple<ushort, string> u = wi.ObjectId.Unit;
            if ( !dict.ContainsKey( u.Item1 ) )
              dict.Add( u.Item1, u.Item2 );
          }
          if ( !object.ReferenceEquals( wt, null ) && ObjectId.IsValid( wt.ObjectId ) )
          {
            Tuple<ushort, string> u = wt.ObjectId.Unit;
            if ( !dict.ContainsKey( u.Item1 ) )
              dict.Add( u.Item1, u.Item2 );
          }
        }
        return dict;
      }
    }
    /// <summary>
    /// The page's ObjectId is replaced only when its unit id equals src, while items and texts
    /// decide for themselves inside their own ReplaceUnit.
    /// </summary>
    public void ReplaceUnit( ushort src, Tuple<ushort, string> dst )
    {
      if ( ObjectId.IsValid( ObjectId ) )
      {
        Tuple<ushort, string> unit = ObjectId.Unit;
        if ( unit.Item1 == src )
          ObjectId = ObjectId.ReplaceUnit( dst.Item1, dst.Item2 );
      }
      foreach ( WatchPageItem wpi in Items )
      {
        WatchItem wi = wpi.Item;
        WatchText wt = wpi.Text;
        if ( !object.ReferenceEquals( wi, null ) )
          wi.ReplaceUnit( src, dst );
        if ( !object.ReferenceEquals( wt, null ) )
          wt.ReplaceUnit( src, dst );
      }
    }
    /// <summary>
    /// Matches by reference identity, unlike IsItemAvail, which compares the WatchItem by equality.
    /// </summary>
    public bool HasItem( WatchPageItem wpi )
    {
      return Items.Any( p => object.ReferenceEquals( p, wpi ) );
    }
  }
}
