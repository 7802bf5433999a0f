/*
 * Draws the main menu: a backdrop image, a Start button that loads the intro scene, and an Exit
 * button shown except on web-player platforms. F5 toggles full screen and Escape quits. Once Start
 * is pressed, isLoading hides both buttons and a loading label takes their place.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class scr_main_menu : MonoBehaviour
{
    public GUISkin   gSkin;
    public Texture2D backdrop;
    /// <summary>
    /// Set only by the Start button and never cleared here, so the buttons stay hidden until the
    /// scene changes.
    /// </summary>
    private bool     isLoading;

    public virtual void Start()
    {
        //  set Cursor lockState & visibility
        Screen.lockCursor = false;
        Screen.showCursor = true;            //  toggle on/off
    }

    public virtual void Update()
    {
        //  toggle windowed and full screen modes
        if (Input.GetKeyDown(KeyCode.F5)) Screen.fullScreen = !Screen.fullScreen;
        if (Input.GetKeyDown(KeyCode.Escape)) Application.Quit();
    }

    public virtual void OnGUI()
    {
        //  assign global skin
        if (gSkin) GUI.skin = gSkin;
        else Debug.Log("StartMenuGUI: GUI Skin object missing!");
        //  create new GUIStyle on-the-fly
        var gStyle = new GUIStyle();
        gStyle.normal.background = backdrop;
        //  display backdrop image
        GUI.Label(new Rect((Screen.width - Screen.height * 2) * 0.75f, 0, Screen.height * 2, Screen.height), String.Empty, gStyle);
        //  display menu interface
        if (!isLoading)
        {
            //  start button
            if (GUI.Button(new Rect(Screen.width / 2 - 110, Screen.height - 160, 170, 70), "Start"))
            {
                isLoading = true;                    //  disable buttons
                Application.LoadLevel("scene_intro");
            }
            //  quit button
            if (!(Application.platform == RuntimePlatform.OSXWebPlayer || Application.platform == RuntimePlatform.WindowsWebPlayer))
            {
                if (GUI.Button(new Rect(Screen.width / 2 - 110, Screen.height - 90, 170, 70), "Exit")) Application.Quit();
            }
        }

        if (isLoading) GUI.Label(new Rect(Screen.width / 2 - 110, Screen.height - 90, 170, 70), "Loading...", "text2");
    }

    public virtual void Main()
    {
    }
}
