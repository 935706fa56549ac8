/*
 * On start, positions a level-selection scroll bar according to the player's progress, then fills
 * each child slot of listLevel with a spawned level item. Start picks the progress measure: when
 * CacheGame's select-scene value is 1 it uses the maximum level, otherwise the current level, and
 * both map through the same threshold table. SetNumLevel then walks the children in hierarchy
 * order, numbering them from 1, and adds a boss item on every twentieth slot and a regular item
 * otherwise.
 */
using UnityEngine;


public class GetListLevel : MonoBehaviour {
    public GameObject listLevel;
    public GameObject levelItem;
    public GameObject levelBossItem;
    public UIScrollBar scrollBar;
    void Start()
    {
        if (CacheGame.GetToSelectScene() == 1)
        {
            ScrollBarFromHome();
        }
        else
        {
            ScrollBarFromMain();
        }
        SetNumLevel();
    }
    public void SetNumLevel()
    {
        int count = 0;
        // count is incremented before use, so the first child is level 1 and the numbers follow
        // sibling order in the hierarchy.
        foreach (Transform child in listLevel.transform)
        {
            count++;
            // The slot's own sprite is disabled, so only the added item is drawn there.
            child.gameObject.GetComponent<UISprite>().enabled = false;
            // Example: children 20, 40 and 60 get levelBossItem; 19 and 21 get levelItem.
            if (count % 20 == 0)
            {
                GameObject levelBosItem_Instantiated = NGUITools.AddChild(child.gameObject, levelBossItem);
                // Both branches give the child the same decoded prefix followed by the level
                // number.
                levelBosItem_Instantiated.name = EncryptManager.getInstance().decode("Pz0HCxk4OjZT") + count;
                // SetLevel receives the same 1-based count used in the name.
                levelBosItem_Instantiated.gameObject.GetComponent<LevelItemObj>().SetLevel(count);
            }
            else
            {
                GameObject levelItem_Instantiated = NGUITools.AddChild(child.gameObject, levelItem);
                levelItem_Instantiated.name = EncryptManager.getInstance().decode("Pz0HCxk4OjZT") + count;
                levelItem_Instantiated.gameObject.GetComponent<LevelItemObj>().SetLevel(count);
            }
        }
    }
    /// <summary>
    /// Each threshold is an inclusive upper bound, checked from low to high, and the scroll value
    /// falls as the level rises. Example: a maximum level of 30 is above 26 but at most 34, giving
    /// 0.76.
    /// </summary>
    public void ScrollBarFromHome()
    {
        if (CacheGame.GetMaxLevel() <= 10)
        {
            scrollBar.value = 1;
        }
        else if (CacheGame.GetMaxLevel() <= 20)
        {
            scrollBar.value = 0.91f;
        }
        else if (CacheGame.GetMaxLevel() <= 26)
        {
            scrollBar.value = 0.83f;
        }
        else if (CacheGame.GetMaxLevel() <= 34)
        {
            scrollBar.value = 0.76f;
        }
        else if (CacheGame.GetMaxLevel() <= 41)
        {
            scrollBar.value = 0.676f;
        }
        else if (CacheGame.GetMaxLevel() <= 48)
        {
            scrollBar.value = 0.60f;
        }
        else if (CacheGame.GetMaxLevel() <= 55)
        {
            scrollBar.value = 0.535f;
        }
        else if (CacheGame.GetMaxLevel() <= 62)
        {
            scrollBar.value = 0.454f;
        }
        else if (CacheGame.GetMaxLevel() <= 68)
        {
            scrollBar.value = 0.386f;
        }
        else if (CacheGame.GetMaxLevel() <= 77)
        {
            scrollBar.value = 0.315f;
        }
        else if (CacheGame.GetMaxLevel() <= 85)
        {
            scrollBar.value = 0.232f;
        }
        else if (CacheGame.GetMaxLevel() <= 91)
        {
            scrollBar.value = 0.154f;
        }
        else if (CacheGame.GetMaxLevel() <= 99)
        {
            scrollBar.value = 0.086f;
        }
        else
        {
            // Any level above 99 ends in this branch.
            scrollBar.value = 0;
        }
    }

    /// <summary>
    /// Uses the same thresholds and values as ScrollBarFromHome but reads the current level; if one
    /// table is edited without the other, the two entry paths scroll differently. Example: current
    /// level 50 gives 0.535.
    /// </summary>
    public void ScrollBarFromMain()
    {
        if (CacheGame.GetCurrentLevel() <= 10)
        {
            scrollBar.value = 1;
        }
        else if (CacheGame.GetCurrentLevel() <= 20)
        {
            scrollBar.value = 0.91f;
        }
        else if (CacheGame.GetCurrentLevel() <= 26)
        {
            scrollBar.value = 0.83f;
        }
        else if (CacheGame.GetCurrentLevel() <= 34)
        {
            scrollBar.value = 0.76f;
        }
        else if (CacheGame.GetCurrentLevel() <= 41)
        {
            scrollBar.value = 0.676f;
        }
        else if (CacheGame.GetCurrentLevel() <= 48)
        {
            scrollBar.value = 0.60f;
        }
        else if (CacheGame.GetCurrentLevel() <= 55)
        {
            scrollBar.value = 0.535f;
        }
        else if (CacheGame.GetCurrentLevel() <= 62)
        {
            scrollBar.value = 0.454f;
        }
        else if (CacheGame.GetCurrentLevel() <= 68)
        {
            scrollBar.value = 0.386f;
        }
        else if (CacheGame.GetCurrentLevel() <= 77)
        {
            scrollBar.value = 0.315f;
        }
        else if (CacheGame.GetCurrentLevel() <= 85)
        {
            scrollBar.value = 0.232f;
        }
        else if (CacheGame.GetCurrentLevel() <= 91)
        {
            scrollBar.value = 0.154f;
        }
        else if (CacheGame.GetCurrentLevel() <= 99)
        {
            scrollBar.value = 0.086f;
        }
        else
        {
            scrollBar.value = 0;
        }
    }

}
