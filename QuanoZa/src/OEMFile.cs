/*
 * Serializable holder for one flag, VersionFromArchive, which starts false.
 */
using System;

namespace QuanoZa
{
    [Serializable]
    public class OEMFile
    {
        public bool VersionFromArchive;

        public OEMFile()
        { }
    }
}
