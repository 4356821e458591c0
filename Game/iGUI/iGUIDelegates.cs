using UnityEngine;

namespace iGUI {
/// <summary>
/// The delegate for custom content
/// </summary>
public delegate GUIContent iGUICustomContent(iGUIElement caller);

/// <summary>
/// Delegate for input focus callback
/// </summary>
public delegate void Focus();

/// <summary>
/// Delegate for adding an object to selection
/// </summary>
public delegate void AddToSelection(GameObject obj);

/// <summary>
/// Delegate that takes a GameObject as an argument
/// </summary>
public delegate void SetActiveGameObject(GameObject obj);

/// <summary>
/// Delegate for undo operation, passing an array of iGUIElements
/// and the description of the undo operation
/// </summary>
public delegate void RegisterUndo(iGUIElement[] elems, string description);

/// <summary>
/// Delegate called when a variable name is changed, passing the
/// variable name of an object
/// </summary>
public delegate bool ChangeVariableName(string codeFileName, string oldName, string newName);

/// <summary>
/// Delegate to open a context menu, passing the position of the click
/// and the actual element that was clicked on
/// </summary>
public delegate void OpenContext(Rect rect, iGUIElement elem);

/// <summary>
/// Delegate that tells if editor is available
/// </summary>
public delegate bool IsEditorAvailable();

/// <summary>
/// Delegate to change current cursor, passing an enum from 
/// iGUIMouseCursor
/// </summary>
public delegate void SetCursor(iGUIMouseCursor cursor);

/// <summary>
/// Delegate for retrieving the current frame color
/// </summary>
public delegate Color GetFrameColor();

/// <summary>
/// Delegate for retrieving if the build target is Android or iOS,
/// passing true if it's either, and false if not
/// </summary>
public delegate bool IsBuildTargetTouch();

/// <summary>
/// Delegate for retrieving the iGUI folder path
/// </summary>
public delegate string GetiGUIFolder();

/// <summary>
/// Deleagte called when an element needs to be converted into smart
/// object
/// </summary>
public delegate void ConvertToSmartObject(iGUIElement targetElement);

/// <summary>
/// Delegate for retrieving the path of code folder for scripts
/// </summary>
public delegate string GetCodeFilePath();

/// <summary>
/// Callback signature for element events. The element raising the event is passed as caller, so one
/// handler can serve several elements and tell them apart. A handler with a matching signature can
/// be attached to any event of this type.
/// </summary>
public delegate void iGUIEventCallback(iGUIElement caller);

/// <summary>
/// Callback signature for texture animation events. The animation itself is passed as caller, not
/// an iGUIElement, so handlers for element events cannot be attached here. The handler can read the
/// animation it receives, for example its current state.
/// </summary>
public delegate void iGUIAnimationEventCallback(iGUITextureAnimation caller);

}
