/// <summary>
/// Draws a level-select grid of up to twelve immediate-mode buttons, and a click loads that scene
/// by build index. The highest unlocked level comes from the saved LastLevel preference. A button
/// for level N appears only when that value is at least N, and level 1 is always offered. Start and
/// Update are empty, so all work happens in OnGUI, which Unity may call several times per frame.
/// </summary>
[System.Serializable]
public class VRBOTONESPANTALLA : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUIStyle TARGETStyle;
    public UnityEngine.GUIStyle TARGETBLOCK;
    
    public virtual void  Start ()
    {
    }
    
    public virtual void  Update ()
    {
    }
    
    public virtual void  OnGUI ()
    {
        int w = UnityEngine.Screen.width;
        int h = UnityEngine.Screen.height;
        // Each button is one sixth of the screen wide and tall. Columns start at 1 to 4 sixths
        // across and rows at 1 to 3 sixths down, and integer division drops any remainder. For a
        // 1200x600 screen, insets is 200 and insets2 is 100, so LEVEL 6 (column 2, row 2) sits at
        // x 400, y 200 with size 200x100.
        int insets = w / 6;
        int insets2 = h / 6;
        
        // GetInt returns 0 when the key has never been saved, which leaves only LEVEL 1 visible.
        int levelReached = UnityEngine.PlayerPrefs.GetInt("LastLevel");
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(insets, insets2, insets, insets2), "LEVEL 1", TARGETStyle))
        {
            
            // Level 1 loads directly, without the guiTexture step the other buttons take.
            UnityEngine.Application.LoadLevel(1);
        }
        
        // The level test comes first, so short-circuiting skips GUI.Button for a locked level;
        // that button is then neither drawn nor clickable.
        if (levelReached >= 2 && UnityEngine.GUI.Button(new UnityEngine.Rect(2 * insets, insets2, insets, insets2), "LEVEL 2", TARGETStyle))
        {
            
            // guiTexture is the GUITexture component on this same object; it is switched on just
            // before the scene load is requested.
            guiTexture.enabled = true;
            
            UnityEngine.Application.LoadLevel(2);
        }
        
        if (levelReached >= 3 && UnityEngine.GUI.Button(new UnityEngine.Rect(3 * insets, insets2, insets, insets2), "LEVEL 3", TARGETStyle))
        {
            
            guiTexture.enabled = true;
            
            UnityEngine.Application.LoadLevel(3);
        }
        
        if (levelReached >= 4 && UnityEngine.GUI.Button(new UnityEngine.Rect(4 * insets, insets2, insets, insets2), "LEVEL 4", TARGETStyle))
        {
            
            guiTexture.enabled = true;
            
            UnityEngine.Application.LoadLevel(4);
        }
        
        if (levelReached >= 5 && UnityEngine.GUI.Button(new UnityEngine.Rect(insets, 2 * insets2, insets, insets2), "LEVEL 5", TARGETStyle))
        {
            
            guiTexture.enabled = true;
            
            UnityEngine.Application.LoadLevel(5);
        }
        
        if (levelReached >= 6 && UnityEngine.GUI.Button(new UnityEngine.Rect(2 * insets, 2 * insets2, insets, insets2), "LEVEL 6", TARGETStyle))
        {
            
            guiTexture.enabled = true;
            
            UnityEngine.Application.LoadLevel(6);
        }
        
        if (levelReached >= 7 && UnityEngine.GUI.Button(new UnityEngine.Rect(3 * insets, 2 * insets2, insets, insets2), "LEVEL 7", TARGETStyle))
        {
            
            guiTexture.enabled = true;
            
            UnityEngine.Application.LoadLevel(7);
        }
        
        if (levelReached >= 8 && UnityEngine.GUI.Button(new UnityEngine.Rect(4 * insets, 2 * insets2, insets, insets2), "LEVEL 8", TARGETStyle))
        {
            
            guiTexture.enabled = true;
            
            UnityEngine.Application.LoadLevel(8);
        }
        
        if (levelReached >= 9 && UnityEngine.GUI.Button(new UnityEngine.Rect(insets, 3 * insets2, insets, insets2), "LEVEL 9", TARGETStyle))
        {
            
            guiTexture.enabled = true;
            
            UnityEngine.Application.LoadLevel(9);
        }
        
        if (levelReached >= 10 && UnityEngine.GUI.Button(new UnityEngine.Rect(2 * insets, 3 * insets2, insets, insets2), "LEVEL 10", TARGETStyle))
        {
            
            guiTexture.enabled = true;
            
            UnityEngine.Application.LoadLevel(10);
        }
        
        if (levelReached >= 11 && UnityEngine.GUI.Button(new UnityEngine.Rect(3 * insets, 3 * insets2, insets, insets2), "LEVEL 11", TARGETStyle))
        {
            
            guiTexture.enabled = true;
            
            UnityEngine.Application.LoadLevel(11);
        }
        
        if (levelReached >= 12 && UnityEngine.GUI.Button(new UnityEngine.Rect(4 * insets, 3 * insets2, insets, insets2), "LEVEL 12", TARGETStyle))
        {
            
            guiTexture.enabled = true;
            
            UnityEngine.Application.LoadLevel(12);
        }
    }
    public virtual void Main(){}
}
