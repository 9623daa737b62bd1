/*
 * Adds a static helper to the archive control that turns a string key into an ObjectId.
 */
using System.Windows.Forms;


using EVVEDEXMANAGERSRVLib;
using RAINBOWAPPLICATIONSRVLib;
using RAINBOWCOMHANDLERLib;
using RAINBOWOBJECTHANDLERSRVLib;
using EvveDex;
using RainbowComponents;

namespace QuanoZa
{
    sealed internal partial class ArchiveSingleControl : UserControl, IModifiable
    {
        static ObjectId ObjectIdFromKey(string key) {
            // Second argument is always -1.
            return new ObjectId(key, -1);
        }
    }
}
