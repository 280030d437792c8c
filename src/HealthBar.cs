/*
 * Shows current/max health and level text for either the player's creature or the enemy's. It
 * reads from the controller that matches the active scene name: One in "1", MoveList in "3", and
 * BattleMoveList with BattlePlayer in "Battle". Awake caches controllers and resolves Option.
 * OnEnable runs after Awake, so sceneName is already set there. Start binds the canvas to the
 * object named Camera. Update rewrites the text every frame and pins the bar in place while Static
 * is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HealthBar : MonoBehaviour
{
    private Canvas canv;
    public Text LevelText;
    private One ml;
    private Three ml3;
    private MoveList ml3ml;
    private BattleMoveList ML;
    private Player_Story pl;
    private BattlePlayer P;
    /// <summary>
    /// PickOne is value 0, the value Awake compares Option against before auto-detecting it.
    /// </summary>
    public enum T
    {
        PickOne,
        Mine,
        Enemy
    }
    public Text HealthText;
    public Text XPText;
    public Barscript Bar;
    public Barscript XPBar;
    public T Option;
    Vector3 OrigPos;
    public bool Static;
    string sceneName;

    private void Awake()
    {
        sceneName = SceneManager.GetActiveScene().name;
        if (sceneName == "1")
        {
            ml = FindObjectOfType<One>();
        }
        if (sceneName == "3")
        {
            ml3 = FindObjectOfType<Three>();
        }
        if (sceneName == "Battle")
        {
            ML = FindObjectOfType<BattleMoveList>();
            // Keeps the last enabled BattlePlayer found; it supplies the player's level in the
            // Battle scene.
            BattlePlayer[] AllBPlayers = FindObjectsOfType<BattlePlayer>();
            foreach (BattlePlayer B in AllBPlayers)
            {
                if(B.enabled == true)
                {
                    P = B;
                }
            }
        }

        if (Option == 0)
        {
            // A Pokemon component on a parent makes this the player's bar, and otherwise an
            // EnemyPokemon makes it the enemy's. With neither, Option stays PickOne and Update
            // writes no text.
            if (GetComponentInParent<Pokemon>() != null)
            {
                Option = T.Mine;
            }
            else if (GetComponentInParent<EnemyPokemon>() != null)
            {
                Option = T.Enemy;
            }
        }
        if (Option == T.Mine)
        {
            // The player's bar shows no XP text.
            XPText.text = string.Empty;
            if (XPText.gameObject.activeInHierarchy)
                XPText.gameObject.SetActive(false);
        }
    }

    void Start()
    {
        Camera cam = GameObject.Find("Camera").GetComponent<Camera>();
        canv = GetComponent<Canvas>();
        canv.worldCamera = cam;
        OrigPos = transform.position;
        Static = true;
    }

    void OnEnable()
    {
        if (Option == T.Enemy && sceneName == "1")
        {
            // Registers this bar with the scene-1 controller whenever it is enabled.
            FindObjectOfType<One>().EnemyBar = this;
        }
        if (sceneName == "3")
        {
            ml3ml = FindObjectOfType<MoveList>();
        }
    }

    void Update()
    {
        if (sceneName == "1")
        {
            if (Option == T.Mine)
            {
                // Produces text such as "35/50" and " Lvl : 12"; the enemy branch reads the _e
                // fields instead.
                HealthText.text = ml.Stat_.currentVal + "/" + ml.Stat_.maxVal;
                LevelText.text = " Lvl : " + ml.currentPokemonClass.Level.ToString();
            }
            else if (Option == T.Enemy)
            {
                HealthText.text = ml.Stat_.currentVal_e + "/" + ml.Stat_.maxVal_e;
                LevelText.text = " Lvl : " + ml.CurrentEnemyPokemonClass.Level.ToString();
            }
        }
        if (sceneName == "3")
        {
            if (Option == T.Mine)
            {
                HealthText.text = ml3ml.Stat_.currentVal + "/" + ml3ml.Stat_.maxVal;
                LevelText.text = " Lvl : " + ml3ml.currentPokemonClass.Level.ToString();
            }
            else if (Option == T.Enemy)
            {
                HealthText.text = ml3ml.Stat_.currentVal_e + "/" + ml3ml.Stat_.maxVal_e;
                LevelText.text = " Lvl : " + ml3ml.CurrentEnemyPokemonClass.Level.ToString();
            }
        }
        if (sceneName == "Battle")
        {
            if (Option == T.Mine)
            {
                HealthText.text = ML.Stat_.currentVal + "/" + ML.Stat_.maxVal;
                LevelText.text = " Lvl : " + P.currentPokemonClass.Level.ToString();
            }
            else if (Option == T.Enemy)
            {
                HealthText.text = ML.Stat_.currentVal_e + "/" + ML.Stat_.maxVal_e;
                LevelText.text = " Lvl : " + ML.CurrentEnemyPokemonClass.Level.ToString();
            }
        }
        if (Static)
        {
            // Static is set true in Start, so the bar holds its start position for as long as the
            // flag stays set.
            transform.position = OrigPos;
        }
    }
}
