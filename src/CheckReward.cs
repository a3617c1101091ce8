/*
 * Runs a daily-reward panel and a best-score panel from button clicks, keeping progress in
 * PlayerPrefs. Opening the reward panel turns today's date into a number and compares it with the
 * last claimed date. If today is later, it advances a streak counter and shows the one day button
 * for that position in a seven-day cycle. Clicking that button grants gold through GameControl,
 * saves the new counter and date, and hides every day button again. The best-score panel only
 * reads the saved score into a label.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckReward : MonoBehaviour
{
    public GameObject panelDailyReward;
    public GameObject panelBest;

    public Button btShowDailyReward;
    public Button btCloseDailyReward;
    public Button btShowBest;
    public Button btCloseBest;

    //Button Day Daily Reward
    public Button Day1;
    public Button Day2;
    public Button Day3;
    public Button Day4;
    public Button Day5;
    public Button Day6;
    public Button Day7;
    public Text txtBestScore;

    /// <summary>
    /// These three fields are filled only in ClickShowDailyReward and written out by BonuesGold. A
    /// claim therefore saves the values read when the reward panel was last opened.
    /// </summary>
    private int date;
    private int OldDay;
    private int numday;

    void Start()
    {
        btShowDailyReward.onClick.AddListener(ClickShowDailyReward);
        btCloseDailyReward.onClick.AddListener(ClickCloseDailyReward);
        btShowBest.onClick.AddListener(ClickShowBestScore);
        btCloseBest.onClick.AddListener(ClickCloseBestScore);
        //Add Listenr Button Day
        Day1.onClick.AddListener(ClickDay1);
        Day2.onClick.AddListener(ClickDay2);
        Day3.onClick.AddListener(ClickDay3);
        Day4.onClick.AddListener(ClickDay4);
        Day5.onClick.AddListener(ClickDay5);
        Day6.onClick.AddListener(ClickDay6);
        Day7.onClick.AddListener(ClickDay7);

        panelBest.SetActive(false);
        panelDailyReward.SetActive(false);

        // 100 matches no case in ShowbuttonDay, so this hides all seven day buttons until the
        // reward panel is opened.
        ShowbuttonDay(100);
    }

    void Update()
    {

    }

    void CheckNewReward()
    {

    }

    private void ClickShowDailyReward()
    {
        panelDailyReward.SetActive(true);
        // Packs the local date as YYYYMMDD digits, so a plain integer comparison orders dates: any
        // later day, month or year gives a larger number.
        date = System.DateTime.Now.Year * 10000 + System.DateTime.Now.Month * 100 + System.DateTime.Now.Day;
        OldDay = PlayerPrefs.GetInt(KeySave.OldDay, 0);
        numday = PlayerPrefs.GetInt(KeySave.NumDay, 0);
        // When no value is saved, OldDay is 0 and the first open qualifies. Once a claim stores
        // today's number, reopening the same day shows no button.
        if (OldDay < date)
        {
            // This increment stays in memory and is saved only when a day button is clicked.
            // Closing the panel without claiming offers the same day again next time.
            numday = numday + 1;
            // Maps the streak onto days 1 to 7. A stored 6 becomes 7, and 7 % 7 = 0 selects Day7.
            // A stored 7 becomes 8, giving 1 and starting again at Day1.
            switch (numday % 7)
            {
                case 0:
                    ShowbuttonDay(7);
                    break;
                case 1:
                    ShowbuttonDay(1);
                    break;
                case 2:
                    ShowbuttonDay(2);
                    break;
                case 3:
                    ShowbuttonDay(3);
                    break;
                case 4:
                    ShowbuttonDay(4);
                    break;
                case 5:
                    ShowbuttonDay(5);
                    break;
                case 6:
                    ShowbuttonDay(6);
                    break;
                default:
                    break;
            }

        }

    }

    private void ShowbuttonDay(int _day)
    {
        //Ẩn tất cả
        Day1.gameObject.SetActive(false);
        Day2.gameObject.SetActive(false);
        Day3.gameObject.SetActive(false);
        Day4.gameObject.SetActive(false);
        Day5.gameObject.SetActive(false);
        Day6.gameObject.SetActive(false);
        Day7.gameObject.SetActive(false);
        //Them nút theo ngày
        switch (_day)
        {
            case 7:
                Day7.gameObject.SetActive(true);
                break;
            case 1:
                Day1.gameObject.SetActive(true);
                break;
            case 2:
                Day2.gameObject.SetActive(true);
                break;
            case 3:
                Day3.gameObject.SetActive(true);
                break;
            case 4:
                Day4.gameObject.SetActive(true);
                break;
            case 5:
                Day5.gameObject.SetActive(true);
                break;
            case 6:
                Day6.gameObject.SetActive(true);
                break;
            default:
                break;
        }

    }
    private void ClickDay1()
    {
        SoundManager.Instance.PlayClick();
        BonuesGold(300);
    }
    private void ClickDay2()
    {
        SoundManager.Instance.PlayClick();
        BonuesGold(500);
    }
    private void ClickDay3()
    {
        SoundManager.Instance.PlayClick();
        BonuesGold(800);
    }
    private void ClickDay4()
    {
        SoundManager.Instance.PlayClick();
        BonuesGold(1000);
    }

    private void ClickDay5()
    {
        SoundManager.Instance.PlayClick();
        BonuesGold(1200);
    }
    private void ClickDay6()
    {
        SoundManager.Instance.PlayClick();
        BonuesGold(1500);
    }
    private void ClickDay7()
    {
        SoundManager.Instance.PlayClick();
        BonuesGold(2000);
    }

    private void BonuesGold(int _gold)
    {
        GameControl.Instance.ChangeGold(_gold);
        // Saves the advanced counter and today's date together, so the next open compares against
        // this claim.
        PlayerPrefs.SetInt(KeySave.NumDay, numday);
        PlayerPrefs.SetInt(KeySave.OldDay, date);
        PlayerPrefs.Save();
        // Hides the claimed button so it cannot be clicked twice in this session.
        ShowbuttonDay(100);
    }

    private void ClickCloseDailyReward()
    {
        SoundManager.Instance.PlayClick();
        panelDailyReward.SetActive(false);
    }

    private void ClickShowBestScore()
    {
        SoundManager.Instance.PlayClick();
        panelBest.SetActive(true);
        txtBestScore.text = "Best : " + PlayerPrefs.GetInt(KeySave.BestScore, 0);
        // For "zh" the label is rewritten with a Chinese caption; any other value keeps the
        // English one set just above.
        if(Constant.Language == "zh")
        {
            txtBestScore.text = "最高分 : " + PlayerPrefs.GetInt(KeySave.BestScore, 0);
        }
    }

    private void ClickCloseBestScore()
    {
        panelBest.SetActive(false);
        SoundManager.Instance.PlayClick();
    }

}
