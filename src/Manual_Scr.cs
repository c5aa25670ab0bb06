/*
 * Runs a manual screen where each topic button calls ButtonPressed, which shows that topic's
 * sprite in a shared Image, sets a title text and moves a red arrow beside the pressed button.
 * Start caches the Image, so it must run before any press.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Manual_Scr : MonoBehaviour
{
    [Header("Sprites")]
    public Sprite openWorld_Sprt;
    public Sprite survival_Sprt;
    public Sprite action_Sprt;
    public Sprite zombies_Sprt;
    public Sprite health_hunger_Sprt;
    public Sprite firearms_Sprt;
    public Sprite blades_Sprt;
    public Sprite interface_Sprt;
    public Sprite saving_Sprt;
    public Sprite loots_Sprt;

    Image sceneImages;

    void Start()
    {
        // An object named "SceneImages" with an Image must exist when the scene starts.
        sceneImages = GameObject.Find("SceneImages").GetComponent<Image>();
    }

    public void ButtonPressed()
    {
        GameObject chosenGObj;
        string chosenGObj_String;

        // The button just clicked is the EventSystem's current selection, and its GameObject name
        // picks the topic below.
        chosenGObj = EventSystem.current.currentSelectedGameObject;
        chosenGObj_String = chosenGObj.name;

        Text Title_Txt = GameObject.Find("Title_Txt").GetComponent<Text>();

        // Names must match exactly. An unlisted name leaves the sprite and title unchanged, but
        // the arrow still moves.
        switch (chosenGObj_String)
        {
            case "OpenWorld":
                sceneImages.sprite = openWorld_Sprt;
                Title_Txt.text = "OPEN WORLD";
                break;
            case "Survival":
                sceneImages.sprite = survival_Sprt;
                Title_Txt.text = "SURVIVAL";
                break;
            case "Action":
                sceneImages.sprite = action_Sprt;
                Title_Txt.text = "ACTION";
                break;
            case "Zombies":
                sceneImages.sprite = zombies_Sprt;
                Title_Txt.text = "ZOMBIES";
                break;
            case "HealthHunger":
                sceneImages.sprite = health_hunger_Sprt;
                Title_Txt.text = "HEALTH & HUNGER";
                break;
            case "FireArms":
                sceneImages.sprite = firearms_Sprt;
                Title_Txt.text = "FIREARMS";
                break;
            case "Blades":
                sceneImages.sprite = blades_Sprt;
                Title_Txt.text = "BLADES";
                break;
            case "Interface":
                sceneImages.sprite = interface_Sprt;
                Title_Txt.text = "INTERFACE";
                break;
            case "Saving":
                sceneImages.sprite = saving_Sprt;
                Title_Txt.text = "SAVING";
                break;
            case "Loots":
                sceneImages.sprite = loots_Sprt;
                Title_Txt.text = "LOOTS";
                break;
        }

        // Each topic button needs a child named "RedArrowArea", whose world position the arrow
        // takes.
        GameObject.Find("RedArrow").transform.position =
            chosenGObj.transform.Find("RedArrowArea").transform.position;
    }

    public void BackToMainMenu()
    {
        // A scene named "MainMenu" must be in the build settings for this to load.
        SceneManager.LoadScene("MainMenu");
    }
}
