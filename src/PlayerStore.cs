/*
 * Shows exactly one of the assigned UI windows at a time by toggling each window's CanvasGroup,
 * and refreshes the shown window's PlayerItems records when it opens. Start opens the window named
 * by startingMenu, and later OpenWindow calls switch windows by name.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.EventSystems;

public class PlayerStore : MonoBehaviour
{
    public GameObject[] Windows;
    public string startingMenu = "Bat";

    // Use this for initialization
    void Start()
    {

        OpenWindow(startingMenu);
    }

    /// <summary>
    /// Name must match a GameObject name exactly, and with no match every window ends up hidden.
    /// Each window needs a CanvasGroup, and the matched one also needs a PlayerItems.
    /// </summary>
    public void OpenWindow(string Name)
    {
        for (int i = 0; i < Windows.Length; i++)
        {
            if (Windows[i].name == Name)
            {
                Windows[i].GetComponent<CanvasGroup>().alpha = 1;
                Windows[i].GetComponent<CanvasGroup>().blocksRaycasts = true;
                Windows[i].GetComponent<CanvasGroup>().interactable = true;
                Windows[i].GetComponent<PlayerItems>().UpdateRecords();
            }
            else
            {
                Windows[i].GetComponent<CanvasGroup>().alpha = 0;
                Windows[i].GetComponent<CanvasGroup>().blocksRaycasts = false;
                Windows[i].GetComponent<CanvasGroup>().interactable = false;
            }
        }
    }

    private void CloseAllWindows()
    {
        for (int i = 0; i < Windows.Length; i++)
        {
            Windows[i].GetComponent<CanvasGroup>().alpha = 0;
            Windows[i].GetComponent<CanvasGroup>().blocksRaycasts = false;
            Windows[i].GetComponent<CanvasGroup>().interactable = false;
        }
    }

}
