/*
 * Declares an undo/redo action contract with a settable watcher callback, plus the four phases
 * such a watcher receives.
 */
namespace Atom {
    // IAction models Undo-Redo stuff
    public interface IAction {
        string Description { get; }
        void Undo();
        void Redo();
        UndoRedoWatcher Watcher { get; set; }
    }

    // Undo-redo watching
    public enum UndoRedoPhase { PreUndo=0, PostUndo=1,
        PreRedo=2, PostRedo=3 }
    public delegate void UndoRedoWatcher(UndoRedoPhase phase);
}
