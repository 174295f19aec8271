using UnityEngine;

/// <summary>
/// The main menu's level selection. The splash marks once a launch that the menu opens with its
/// start dialog.
/// </summary>
public class LevelSelection : MonoBehaviour
{
    public GameObject startDialogPanel;
    static bool showStartDialog;

    public static void startDialog()
    {
        showStartDialog = true;
    }

    void Start()
    {
        if (showStartDialog)
        {
            startDialogPanel.SetActive(true);
            showStartDialog = false;
        }
    }
}
