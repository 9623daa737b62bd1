using System.Windows.Forms;

using TreeNode = RainbowComponents.GenericTree.TreeNode;
using RainbowComponents.Navbar;

using EVVEDEXMANAGERSRVLib;
using RAINBOWAPPLICATIONSRVLib;
using RAINBOWCOMHANDLERLib;
using RAINBOWOBJECTHANDLERSRVLib;
using EvveDex;
using RainbowComponents;
using EvveDex.Utils;

namespace QuanoZa
{
    sealed internal partial class ArchiveSingleControl : UserControl, IModifiable
    {
        /// <summary>
        /// Builds an ObjectId from the key alone, always passing -1 as the second argument in place
        /// of an index.
        /// </summary>
        static ObjectId nr(string c) {
            return new ObjectId(c, -1);
        }
    }
}
