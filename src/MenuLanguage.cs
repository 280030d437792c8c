/*
 * Sets the menu's Text labels to English or Spanish strings, chosen by an integer saved under the
 * "Language" PlayerPrefs key. Start first derives that key from the device's system language and
 * then calls UpdateLanguage. MenuManager.ChangeLanguage also calls UpdateLanguage after it saves
 * the player's choice.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuLanguage : MonoBehaviour
{
    public Text GoldText1;
    public Text Multiplayer;
    public Text Continue;
    public Text NewGame;
    public Text Battle;
    public Text Peace;
    public Text NotAvailable;
    public Text Title;
    public Text InternetTxt;
    public Text ChooseMap;
    public Text DailyReward;
    public Text HugeDeal;
    public Text ValentineSpecial;
    public Text BestDeal;
    public Text limitedTimeOnly;
    public Text Deal2Stuff;
    public Text askRating;
    public Text freeMultiplayer;

    void Start()
    {
        // English maps to 1, Spanish and Portuguese share 2, and Russian gets 4. Any other system
        // language leaves the saved value alone. On the four listed languages, a choice saved
        // through ChangeLanguage is overwritten on every Start.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.English:
                PlayerPrefs.SetInt("Language", 1);
                break;
            case SystemLanguage.Spanish:
                PlayerPrefs.SetInt("Language", 2);
                break;
            case SystemLanguage.Portuguese:
                PlayerPrefs.SetInt("Language", 2);
                break;
            case SystemLanguage.Russian:
                PlayerPrefs.SetInt("Language", 4);
                break;
        }
        UpdateLanguage();
    }

    public void UpdateLanguage()
    {
        // Only values 1 and 2 have strings. A value of 4, or the unset default of 0, leaves every
        // label with its scene text. Case 2 also sets HugeDeal, which case 1 leaves as it is.
        switch (PlayerPrefs.GetInt("Language"))
        {
            case 1:
                Multiplayer.text = "Multiplayer";
                Title.text = "Craft Monster";
                Peace.text = "Peace";
                Battle.text = "Battle";
                ChooseMap.text = "Choose Map";
                Continue.text = "Continue";
                NewGame.text = "New Game";
                InternetTxt.text = "Not Connected to Internet";
                DailyReward.text = "Daily Reward!";
                GoldText1.text = "Free Gold!";
                askRating.text = "If you enjoyed please leave a rating!";
                freeMultiplayer.text = "Get multiplayer with a FREE Fire bird!";
                break;
            case 2:
                Title.text = "Craft Monster";
                Multiplayer.text = "Modo multijugador";
                Peace.text = "Paz";
                Battle.text = "Batalla";
                ChooseMap.text = "Elegir mapa";
                Continue.text = "Continuar";
                NewGame.text = "Nuevo juego";
                InternetTxt.text = "No conectado a Internet";
                DailyReward.text = "¡Recompensa diaria!";
                GoldText1.text = "¡Oro gratis!";
                HugeDeal.text = "GRAN oferta";
                askRating.text = "¡Si te gustó, deja una calificación!";
                freeMultiplayer.text = "¡Obtén el multijugador con un pájaro Fire GRATIS!";
                break;
        }
    }
}
