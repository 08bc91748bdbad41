/*
 * Each time this object is enabled, it reads the saved Score and opens the upgrade dialog with one
 * button chosen by score band. Below 3000, nothing is shown.
 */
using UnityEngine;

public class UpgradeItem : MonoBehaviour
{
    public GameObject UpgradeDialoug;
    public GameObject TyreBtn;
    public GameObject PaintBtn;
    public GameObject VehicleBtn;
    private int CurrentTotalScore;
    // Use this for initialization
    void OnEnable()
    {
        CurrentTotalScore = PlayerPrefs.GetInt("Score");
        // The bands are 3000–3999 for paint, 4000–6999 for tyres and 7000 or more for vehicle, so
        // a score of 4500 shows only TyreBtn.
        if (CurrentTotalScore >= 3000 && CurrentTotalScore < 4000)
        {
            UpgradeDialoug.SetActive(true);
            PaintBtn.SetActive(true);
        }
        else if (CurrentTotalScore >= 4000 && CurrentTotalScore < 7000)
        {
            UpgradeDialoug.SetActive(true);
            TyreBtn.SetActive(true);
        }
        else if (CurrentTotalScore >= 7000)
        {
            UpgradeDialoug.SetActive(true);
            VehicleBtn.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void UpgradeStore()
    {
        Application.LoadLevel("GarageScene");
    }
    public void SkipBtnClick()
    {
        UpgradeDialoug.SetActive(false);
    }
}
