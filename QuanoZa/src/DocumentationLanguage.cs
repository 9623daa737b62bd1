/*
 * Loads the list of documentation languages from a comma-separated definition file and looks up a
 * language's numeric id or template path by its name. The file is looked up in the directory given
 * to the constructor, under the name from Properties.Resources.LanguageDefinitionFilename. Each
 * line reads id,name,template, and the template is resolved against that same directory. Loading
 * runs in the constructor and is retried on each SupportedLanguages access until it succeeds; load
 * errors are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Log4PostSharp;

namespace QuanoZa
{
    #region SupportedLanguage Struct

    /// <summary>
    /// Holds one parsed line of the definition file; TemplateFilename is already combined with the
    /// definition directory.
    /// </summary>
    internal struct SupportedLanguage
    {
        private int         id;
        private string      name;
        private string      templateFilename;

        public SupportedLanguage(int id, string name, string templateFilename)
        {
            this.id                 = id;
            this.name               = name;
            this.templateFilename   = templateFilename;
        }

        #region Properties

        public int ID
        {
            get { return id; }
        }

        public string Name
        {
            get { return name; }
        }

        public string TemplateFilename
        {
            get { return templateFilename; }
        }

        #endregion Properties
    }

    #endregion SupportedLanguage Struct

    #region DocumentationLanguage Class

    internal class DocumentationLanguage
    {
        #region Constructor

        /// <summary>
        /// Passes an empty path, which is not null, so the definition file is looked up by its bare
        /// name relative to the current directory.
        /// </summary>
        public DocumentationLanguage()
            : this(string.Empty)
        { }

        #endregion Constructor

        #region Member Variables

        private LogWriter                   log                         = LogWriter.GetInstance();
        private string                      languageDefinitionFilename  = string.Empty;
        private string                      languageDefinitionPath      = string.Empty;
        private List<SupportedLanguage>     supportedLanguages          = new List<SupportedLanguage>();

        private string                      languageFilename            = Properties.Resources.LanguageDefinitionFilename;
        private bool                        initialized                 = false;

        #endregion Member Variables

        #region Construction / Destruction

        public DocumentationLanguage(string path)
        {
            try
            {
                // A null path skips loading and leaves initialized false. SupportedLanguages then
                // retries with an empty filename, which File.Exists rejects, so the list stays
                // empty.
                if (!object.ReferenceEquals(null, path))
                {
                    languageDefinitionFilename  = path;
                    languageDefinitionPath      = languageDefinitionFilename;
                    // The net effect of these assignments is that the filename is path combined
                    // with the resource name, and languageDefinitionPath is path itself.
                    languageDefinitionFilename  = Path.Combine(languageDefinitionFilename, languageFilename);

                    languageDefinitionPath      = path;                    
                    initialized                 = Initialize();
                }
            }
            catch (Exception e)
            {
                // Exceptions from building the path or from loading are logged here, and the
                // object is left uninitialized.
                log.WriteLog(e.Message, LogLevel.Error);
                initialized = false;
            }
        }

        #endregion Construction / Destruction

        #region Private Methods

        private bool Initialize()
        {
            const string    splitPattern    = ",";
            string          templatePath    = string.Empty;

            try
            {
                supportedLanguages.Clear();

                if (File.Exists(languageDefinitionFilename))
                {
                    string[] languages = File.ReadAllLines(languageDefinitionFilename);

                    if (!object.ReferenceEquals(null, languages))
                    {
                        foreach (string language in languages)
                        {
                            // Empty entries are removed, so "1,,English,en.dot" still yields three
                            // parts. A blank or short line throws when parts[2] is indexed, and
                            // int.Parse throws on a non-numeric id. Either failure ends the load
                            // with false, while entries added before that line stay in the list.
                            string[] parts  = language.Split(new string[] { splitPattern }, StringSplitOptions.RemoveEmptyEntries);
                            templatePath    = Path.Combine(languageDefinitionPath, parts[2]);
                            
                            // Lines are appended to the list, which is cleared at the start of
                            // each Initialize call.
                            supportedLanguages.Add(new SupportedLanguage(int.Parse(parts[0]), parts[1], templatePath));
                        }
                    }

                    initialized = true;

                    return true;
                }
            }
            catch (Exception e)
            {
                log.WriteLog(e.Message, LogLevel.Error);
            }

            // Reached when the file is missing or a line fails to parse; a missing file leaves the
            // list empty.
            initialized = false;

            return false;
        }
        
        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// Compares names case-insensitively via ToLower; the first match wins and -1 means no name
        /// matched. The list is read as it stands, without the retry that SupportedLanguages
        /// performs.
        /// </summary>
        public int GetIDFromName(string name)
        {
            // name cannot be null
            if (object.ReferenceEquals(null, name))
            {
                throw new ArgumentNullException("name");
            }

            for (int i = 0; i < supportedLanguages.Count; i++)
            {
                SupportedLanguage language = supportedLanguages[i];

                if (language.Name.ToLower() == name.ToLower())
                {
                    return language.ID;
                }
            }

            return -1;
        }

        /// <summary>
        /// Uses the same lookup as GetIDFromName and returns an empty string when no name matches.
        /// </summary>
        public string GetTemplateFromName(string name)
        {
            // name cannot be null
            if (object.ReferenceEquals(null, name))
            {
                throw new ArgumentNullException("name");
            }

            for (int i = 0; i < supportedLanguages.Count; i++)
            {
                SupportedLanguage language = supportedLanguages[i];

                if (language.Name.ToLower() == name.ToLower())
                {
                    return language.TemplateFilename;
                }
            }

            return string.Empty;
        }

        #endregion Public Methods

        #region Properties

        /// <summary>
        /// Returns the internal list itself, so changes made by callers affect later lookups. Until
        /// loading has succeeded, each access re-reads the file.
        /// </summary>
        public List<SupportedLanguage> SupportedLanguages
        {
            get 
            {
                if (!initialized)
                {
                    initialized = Initialize();
                }

                return supportedLanguages; 
            }
        }

        #endregion Properties
    }

    #endregion DocumentationLanguage Class
}
