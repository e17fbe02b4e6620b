/*
 * Acts as the singleton hub of shared state that fish, lure and UI scripts read and write. It runs
 * the day clock, decays line tension and gates the inventory and pause input on fishSeq. It also
 * checks lure and rod achievements and saves or loads progress through ES3 keys. Instance creates
 * a bare manager on demand, Awake discards duplicate components, and Update destroys the manager
 * in the Ending and Title scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using InControl;
using UnityEngine.Audio;

public class GameManager : MonoBehaviour
{
    public bool freezePlayer;
    public bool lockCursor = true;
    public bool isUsingController;
    public bool reeling;
    public bool validAim;
    public bool readingText;
    public bool merchantArrived;
    public bool merchantMet;
    public bool fucked;

    [Header("Fish Values")]
    public List<FishData> fishData = new List<FishData>();
    public List<Fish> activeFish = new List<Fish>();
    public List<string> heldFish = new List<string>();
    public List<string> caughtFish = new List<string>();

    public GameObject player;
    public TextController txtController;
    public Transform cursorPos;
    public AudioMixer masterMixer;
    public MusicManager musicManager;

    [Header("UI Values")]
    public Color selectedColor;
    public Color unselectedColor;
    public Material cursorMAT;

    public GameObject inventory;
    public GameObject merchantShop;
    public Image sleepScreen;

    [Header("Cooking Values")]

    [Range(0, 1)] public float luckBonus;

    public GameObject cookingMenu;
    /// <summary>
    /// Step counter of the fishing sequence: Fish advances it on landing and StartDialogue can
    /// advance it. At 0, inventory and pause are allowed; at 7 or 0, the claimed fish is shrunk at
    /// the hold point.
    /// </summary>
    public int fishSeq;
    /// <summary>
    /// The fish that has claimed the hook; while it is null, any fish may bite.
    /// </summary>
    public GameObject currentFish;
    public Fish currentFishAttributes;
    public Transform fishHoldPos;
    public Transform fishHoldPos2;
    public Vector3 fishInitialBitePoint;

    [Header("Equipment Values")]
    public float wallet;
    public bool lureUnderwater;
    public Quaternion currentLureRot;
    public Vector3 currentLurePos;
    public Vector3 currentHookPos;
    public Vector3 lureEntrancePoint;
    public Transform rodAnchorPoint;
    public Rigidbody lureRB;
    public float currentDepth;
    /// <summary>
    /// Raised by yanking fish and decayed in FixedUpdate; always clamped to 0–2 there.
    /// </summary>
    [Range(0, 2)] public float tension;
    public float tensionDecay;
    public float maxDepth;
    public float weight;
    public float maxDistance;
    public float attractiveness;
    public string currentLure = "Smile Ball";
    public string currentRod = "Ol' Reliable";
    public List<string> acquiredLures = new List<string>();
    public List<string> acquiredRods = new List<string>();

    [Header("Time Values")]
    public bool pauseClock;
    public float timeScale = 1;
    /// <summary>
    /// Game seconds since midnight; a day is 86400 seconds.
    /// </summary>
    public float currentTime;
    public int currentDay = 1;
    /// <summary>
    /// Packs day, hour and minute as decimal digits: day 2 at 14:05 gives 20000 + 1400 + 5 = 21405.
    /// </summary>
    public int currentTimeInt;
    public float normalizedTime;
    public int currentSecond;
    public int currentMinute;
    public int currentHour;

    public MyCharacterActions characterActions;

    [Header("Debug Values")]
    public float debugVibrateL;
    public float debugVibrateR;

    Options opt;

    static GameManager instance = null;
    /// <summary>
    /// Reading Instance before any scene manager has awoken creates a new bare one. A scene manager
    /// that awakes later then sees an instance and removes itself.
    /// </summary>
    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject();
                go.name = "Game Manager";
                instance = go.AddComponent<GameManager>();
            }

            return instance;
        }
    }

    private void Awake()
    {
        if ( instance != null)
        {
            // Destroys only this component, not its GameObject.
            Destroy(this);
        }
        else
        {
            instance = this;
        }
    }

    void Start()
    {
        characterActions = Options.Instance.characterActions;
        opt = Options.Instance;
        
        // Progress is loaded only if a save file exists; otherwise serialized defaults stand.
        if (ES3.FileExists())
        {
            LoadGame();
        }
    }

    void Update()
    {
        // Destroying the manager here means a later scene gets a fresh instance instead of this
        // state.
        if (SceneManager.GetActiveScene().name == "Ending" || SceneManager.GetActiveScene().name == "Title")
        {
            Destroy(gameObject);
        }

        if (acquiredLures.Count >= 10)
        {
            opt.UnlockAchievement("NEW_ACHIEVEMENT_1_8");
        }

        if(acquiredRods.Count >= 3)
        {
            opt.UnlockAchievement("NEW_ACHIEVEMENT_1_9");
        }

        // Any active device other than InputDevice.Null counts as controller use.
        isUsingController = !(characterActions.ActiveDevice == InputDevice.Null);
        

        // The merchant arrives from 20:00 on day 1, and at any time from day 2 onward.
        if (currentHour >= 20 || currentDay > 1)
        {
            merchantArrived = true;
        }

        // Inventory and pause open only when no scene is loading, the player is not frozen and no
        // fishing is in progress. Both freeze the player, and OptionsClosed undoes the freeze for
        // pause.
        if (characterActions.OpenInventory.WasPressed && !opt.loadingScene && !freezePlayer && fishSeq == 0)
        {
            inventory.SetActive(true);
            freezePlayer = true;
        }


        if (characterActions.Pause.WasPressed && !opt.loadingScene && !freezePlayer && fishSeq == 0)
        {
            opt.optionsScreen.SetActive(true);
            freezePlayer = true;
            StartCoroutine(OptionsClosed());
        }

        // Refreshed each frame while a fish is claimed, and kept at its last value when
        // currentFish becomes null.
        if (currentFish != null)
        {
            currentFishAttributes = currentFish.GetComponent<Fish>();
        }

        Cursor.visible = false;

        if (lockCursor)
        {
            Cursor.lockState = CursorLockMode.Locked;
        }
        else
        {
            Cursor.lockState = CursorLockMode.Confined;
        }
    }

    private void FixedUpdate()
    {
        if (!pauseClock)
        {
            AdvanceTime();
        }

        // Tension decays unless the claimed fish is yanking while the rod button is held. For
        // example, tensionDecay 0.5 over a 0.02 s step removes 0.01.
        if (currentFishAttributes == null || (!currentFishAttributes.yanking || !characterActions.UseRod.IsPressed))
        {
            tension -= tensionDecay * Time.fixedDeltaTime;
            tension = Mathf.Clamp(tension, 0, 2);
        }
    }


    void AdvanceTime()
    {
        // timeScale is game seconds per real second; at 60, a full day lasts 24 real minutes.
        currentTime += timeScale * Time.fixedDeltaTime;
        normalizedTime = Mathf.InverseLerp(0, 86400, currentTime);

        // For example, currentTime 45296 gives hour 12, minute 34 and second 56.
        currentSecond = (int) (currentTime % 60);
        currentMinute = (int) ((currentTime / 60) % 60);
        currentHour = (int) (currentTime / 60 / 60);

        currentTimeInt = (currentDay * 10000) + (currentHour * 100) + (currentMinute);

        // The hour reaches 24 at 86400 seconds. AdvanceDay then zeroes the clock, dropping any
        // leftover fraction of a second.
        if (currentHour >= 24)
        {
            AdvanceDay();
        }
    }

    public void AdvanceDay()
    {
        currentTime = 0;
        currentSecond = 0;
        currentMinute = 0;
        currentHour = 0;
        currentDay++;
        
    }

    /// <summary>
    /// Optionally advances fishSeq before handing the lines to the text controller.
    /// </summary>
    public void StartDialogue(List<string> dialogue, bool advanceFisSeq = false)
    {
        if (advanceFisSeq)
        {
            fishSeq+=1;
        }

        txtController.dialogue = dialogue;
        txtController.Begin();
    }

    public void SetCursorSelected(bool selected)
    {
        if (selected)
        {
            // Recolours the cursor by setting "_MainColor" on its material.
            cursorMAT.SetColor("_MainColor", selectedColor);
        }
        else
        {
            cursorMAT.SetColor("_MainColor", unselectedColor);
        }
    }

    /// <summary>
    /// Keys and types here must match LoadGame. Clock, day, tension and the merchant timing fields
    /// are not saved.
    /// </summary>
    public void SaveGame()
    {
        Debug.Log("Game Saved");


        ES3.Save("acquiredLures", acquiredLures);
        ES3.Save("acquiredRods", acquiredRods);

        ES3.Save("merchantArrived", merchantArrived);
        ES3.Save("merchantMet", merchantMet);

        ES3.Save("wallet", wallet);

        ES3.Save("currentLure", currentLure);
        ES3.Save("maxDepth", maxDepth);
        ES3.Save("attractiveness", attractiveness);
        ES3.Save("weight", weight);
        ES3.Save("currentRod", currentRod);
        ES3.Save("maxDistance", maxDistance);

        ES3.Save("luckBonus", luckBonus);

        ES3.Save("heldFish", heldFish);
        ES3.Save("caughtFish", caughtFish);
    }

    /// <summary>
    /// Loaded values, including the lists, replace the current ones.
    /// </summary>
    public void LoadGame()
    {
        Debug.Log("Game Loaded");

        acquiredLures = ES3.Load<List<string>>("acquiredLures");
        acquiredRods = ES3.Load<List<string>>("acquiredRods");

        merchantArrived = ES3.Load<bool>("merchantArrived");
        merchantMet = ES3.Load<bool>("merchantMet");

        wallet = ES3.Load<float>("wallet");

        currentLure = ES3.Load<string>("currentLure");
        maxDepth = ES3.Load<float>("maxDepth");
        attractiveness = ES3.Load<float>("attractiveness");
        weight = ES3.Load<float>("weight");
        currentRod = ES3.Load<string>("currentRod");
        maxDistance = ES3.Load<float>("maxDistance");

        luckBonus = ES3.Load<float>("luckBonus");

        heldFish = ES3.Load<List<string>>("heldFish");
        caughtFish = ES3.Load<List<string>>("caughtFish");

    }
    


    /// <summary>
    /// Runs after the pause screen opens and unfreezes the player once it is hidden.
    /// </summary>
    IEnumerator OptionsClosed()
    {
        yield return new WaitUntil(() => !opt.optionsScreen.activeSelf);
        freezePlayer = false;
    }
}
