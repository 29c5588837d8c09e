/*
 * Adds no behavior of its own; opening and closing come entirely from Popup_Main.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
public class Popup_Play : Popup_Main
{

}
