/*
 * Spawns the player ship as a child of this object and lets the user drag it inside fixed bounds.
 * Start picks the prefab by level, caches the camera and the horizontal limits, then schedules a
 * method by name after 0.6 seconds. StartRealoadPlayer starts a coroutine by name for respawns.
 * PlayerStart and PlayerReload run the same spawn steps: place the ship at local (0, -3.9), reset
 * the HP bar to full and clear playerDied. The drag handlers do nothing while playerDied is true.
 * OnMouseDown stores a grab offset, and OnMouseDrag adds it to every later pointer position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReloadPlayer : MonoBehaviour
{
    public float playerSpeed = 8f;
    /// <summary>
    /// Starts true, so dragging is ignored until a spawn clears it.
    /// </summary>
    public bool playerDied = true;
    private GameObject playerUse;
    private bool isClick;
    private GameObject playerInsComplete;
    /// <summary>
    /// Cached transform of the live ship, moved directly by the drag handlers.
    /// </summary>
    private Transform playerInsComplete_Transform;
    private float posMaxMoveLeft;
    private float posMaxMoveRight;
    public tk2dCamera tk2dCameraMain;
    private Camera cmr;
    private Vector3 screenPoint;
    private Vector3 offset;

    void Start()
    {
        // Levels come in bands of 20, so level 45 uses player3Prefab and anything above 100 uses
        // player6Prefab.
        if (CacheGame.GetCurrentLevel() <= 20 )
        {
            playerUse = MainScene.Instance.player1Prefab;
        }
        else if( CacheGame.GetCurrentLevel() <= 40)
        {
            playerUse = MainScene.Instance.player2Prefab;
        }
        else if( CacheGame.GetCurrentLevel() <= 60)
        {
            playerUse = MainScene.Instance.player3Prefab;
        }
        else if (CacheGame.GetCurrentLevel() <= 80)
        {
            playerUse = MainScene.Instance.player4Prefab;
        }
        else if( CacheGame.GetCurrentLevel() <= 100)
        {
            playerUse = MainScene.Instance.player5Prefab;
        }
        else
        {
            playerUse = MainScene.Instance.player6Prefab;
        }
        cmr = tk2dCameraMain.GetComponent<Camera>();
        // The horizontal limits are kept 0.26 units inside the scene's cached edges.
        posMaxMoveLeft = (MainScene.Instance.posLeftX_Cache + 0.26f);
        posMaxMoveRight = (MainScene.Instance.posRightX_Cache - 0.26f);
        Invoke(EncryptManager.getInstance().decode("IzQQFxADBzESKgU=") ,0.6f);
    }

    void PlayerStart()
    {
        GameObject curPlayer = Instantiate(playerUse, Vector3.zero, Quaternion.identity)as GameObject;
        curPlayer.transform.parent = gameObject.transform;
        curPlayer.transform.localPosition = new Vector3(0, -3.9f, 0);
        playerInsComplete = curPlayer;
        playerInsComplete_Transform = curPlayer.transform;
        playerDied = false;
        // A full clip rect shows the HP bar at 100%.
        MainScene.Instance.tk2dClippedHpPlayer.ClipRect = new Rect(0, 0, 1, 1);
        MainScene.Instance.lHpPlayer.text = EncryptManager.getInstance().decode("QmhBSw==");
    }
    public void StartRealoadPlayer()
    {
        StartCoroutine(EncryptManager.getInstance().decode("IzQQFxADBiAfNxAK"));

    }
    IEnumerator PlayerReload()
    {
        // Waits one second before the new ship appears.
        yield return new WaitForSeconds(1f);
        GameObject curPlayer= Instantiate(playerUse, Vector3.zero, Quaternion.identity)as GameObject;
        curPlayer.transform.parent = gameObject.transform;
        curPlayer.transform.localPosition = new Vector3(0, -3.9f, 0);
        // Re-enables this object's collider, because the mouse handlers only receive events while
        // a collider on this object is active.
        gameObject.GetComponent<BoxCollider>().enabled = true;
        MainScene.Instance.lHpPlayer.text = EncryptManager.getInstance().decode("QmhBSw==");
        playerInsComplete = curPlayer;
        playerInsComplete_Transform = curPlayer.transform;
        playerDied = false;
        MainScene.Instance.tk2dClippedHpPlayer.ClipRect = new Rect(0, 0, 1, 1);
        MainScene.Instance.lHpPlayer.text = EncryptManager.getInstance().decode("QmhBSw==");
    }
    void OnMouseDown()
    {
        if (!playerDied)
        {
            // The depth of this object's screen point is reused so that pointer positions convert
            // to world points in the same plane.
            screenPoint = cmr.WorldToScreenPoint(gameObject.transform.position);
            // The offset is the ship position minus the world point under the pointer, so the ship
            // keeps its distance from the finger and does not jump to it.
            offset = playerInsComplete_Transform.position - cmr.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        }
    }
    void OnMouseUp()
    {
        if (!playerDied)
        {
        }
    }
    void OnMouseDrag()
    {
        if (!playerDied)
        {
            var curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
            var curPosition = cmr.ScreenToWorldPoint(curScreenPoint) + offset;
            playerInsComplete_Transform.position = curPosition;
            // Y is clamped to [-4.2, 2]; for example, a drag to y = 3.1 is set back to 2, and z
            // becomes 0.
            if (playerInsComplete_Transform.position.y > 2)
            {
                playerInsComplete_Transform.position = new Vector3(playerInsComplete_Transform.position.x, 2, 0);
            }
            else if (playerInsComplete_Transform.position.y < -4.2f)
            {
                playerInsComplete_Transform.position = new Vector3(playerInsComplete_Transform.position.x, -4.2f, 0); 
            }
            // X is clamped after y, so this check reads the already adjusted position.
            if (playerInsComplete_Transform.position.x > posMaxMoveRight)
            {
                playerInsComplete_Transform.position = new Vector3(posMaxMoveRight, playerInsComplete_Transform.position.y, 0);
            }
            else if (playerInsComplete_Transform.position.x < posMaxMoveLeft)
            {
                playerInsComplete_Transform.position = new Vector3(posMaxMoveLeft, playerInsComplete_Transform.position.y, 0);
            }
    }
    } 
}
