using System;

namespace EvveDex
{
    /// <summary>
    /// IUndoable is an assurance that a class has the capability to undo and redo operations
    /// </summary>
    public interface IUndoable
    {
        /// <summary>
        /// Undo and Redo should be called only when the matching Can property is true.
        /// </summary>
        bool CanUndo { get; }

        bool CanRedo { get; }

        void Undo();

        void Redo();

        bool Modified { get; set; }
    }

    /// <summary>
    /// IModifiable is an interface for checking easily if a document is modified or not
    /// </summary>
    public interface IModifiable
    {
        /// <summary>
        /// Raised when the modified state changes, so callers need not poll Modified.
        /// </summary>
        event EventHandler<ModifiedEventArgs> ControlModified;

        bool Modified { get; set; }
    }

    /// <summary>
    /// Carries the new modified state; a handler may set Modified to veto or change it.
    /// </summary>
    public class ModifiedEventArgs : EventArgs
    {
        public bool Modified { get; set; }

        public ModifiedEventArgs(bool modified)
        {
            Modified = modified;
        }
    }
}
