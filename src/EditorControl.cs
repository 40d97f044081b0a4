/*
 * Declares an empty EditorControl class that imports UnityEngine and UnityEditor.
 */
using UnityEngine;
using UnityEditor;

public class EditorControl {
}
