/*
 * Records edits as (action, operation, data) entries and moves them between an undo stack and a
 * redo stack, raising an event so subscribers can reverse or reapply each one. Save pushes a new
 * entry and drops the redo history. Undo and Redo each pop from one stack, push onto the other,
 * set Item, and then raise their event. Item holds the entry last saved, undone or redone, or null
 * after Clear.
 */
namespace EvveDex
{
  using System;
  using System.Collections.Generic;

  public class UndoRedoManager : IUndoable
  {
    #region Public Events
    public event EventHandler<DataEventArgs> HandleUndo;
    public event EventHandler<DataEventArgs> HandleRedo;
    #endregion

    #region Public Properties
    public bool CanUndo { get { return ( _undo.Count > 0 ); } }
    public bool CanRedo { get { return ( _redo.Count > 0 ); } }
    public bool Modified { get; set; }
    #endregion

    #region Public Methods
    public void Clear( )
    {
      this._undo.Clear( );
      this._redo.Clear( );
      this.Item = null;
    }

    public Tuple<Action, object, object> Item { get; private set; }

    /// <summary>
    /// Clearing redo here means undone entries are lost once a new edit is saved: save A, save B,
    /// undo (B moves to redo), save C leaves undo holding A and C, and redo empty.
    /// </summary>
    public void Save( Action action, object operation, object data = null )
    {
      this.Item = new Tuple<UndoRedoManager.Action, object, object>( action, operation, data );
      this._undo.Push( this.Item );
      this._redo.Clear( );
    }

    public void Undo( )
    {
      // An empty stack returns without changing Item or raising the event.
      if ( !this.CanUndo )
        return;

      this.Item = this._undo.Pop( );
      this._redo.Push( this.Item );
      // The event fires after the entry has moved, so handlers already see CanRedo true.
      this.OnHandleUndo( this.Item );
    }

    public void Redo( )
    {
      if ( !this.CanRedo )
        return;

      this.Item = this._redo.Pop( );
      this._undo.Push( this.Item );
      this.OnHandleRedo( this.Item );
    }

    #endregion

    #region Private Properties
    private readonly Stack<Tuple<Action, object, object>> _undo = new Stack<Tuple<UndoRedoManager.Action, object, object>>( );
    private readonly Stack<Tuple<Action, object, object>> _redo = new Stack<Tuple<UndoRedoManager.Action, object, object>>( );
    #endregion

    #region Private Methods
    /// <summary>
    /// Returns false when nothing is subscribed; otherwise builds the args with the item and true,
    /// and returns e.Result after the handlers run.
    /// </summary>
    private bool OnHandleUndo( object item )
    {
      EventHandler<DataEventArgs> handler = this.HandleUndo;

      if ( object.ReferenceEquals( handler, null ) )
        return ( false );
      else {
        DataEventArgs e = new DataEventArgs( item, true );
        handler( this, e );
        return ( e.Result );
      }
    }

    private bool OnHandleRedo( object item )
    {
      EventHandler<DataEventArgs> handler = this.HandleRedo;

      if ( object.ReferenceEquals( handler, null ) )
        return ( false );
      else {
        DataEventArgs e = new DataEventArgs( item, true );
        handler( this, e );
        return ( e.Result );
      }
    }
    #endregion

    public enum Action
    {
      Nothing,
      Add,
      Modify,
      Delete,
      Move
    }
  }
}
