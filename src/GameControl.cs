/*
 * Shared game state that other scripts reach through the static Instance set in Awake. AddEF and
 * AddWeaponds place copies of the effect and free-weapon templates at a point, and ChangeGold adds
 * to the saved gold. ChangeScore adds to the running score and saves it as the best only when it
 * exceeds the stored best.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameControl : MonoBehaviour
{
    public static GameControl Instance;

    public GameObject MinPosEnemy, MaxPosEnemy;
    public GameObject efSmoke2, efDide;
    public GameObject Weaponds;
    public List<Sprite> ListSpriteHeroes = new List<Sprite>();
    public int Score = 0;
    private int numWeaponds = 3;

    void Awake()
    {
        Instance = this;
    }

    public void AddEF(GameObject _ef, Vector3 _pos)
    {
        Instantiate(_ef, _pos, Quaternion.identity);
    }

    /// <summary>
    /// Free weapons at the point; an enemy there picks them up through its own trigger.
    /// </summary>
    public void AddWeaponds(Vector3 _pos)
    {
        // Places numWeaponds copies per call, all at one point, so three calls give nine.
        for (int i = 0; i < numWeaponds; i++)
        {
            Instantiate(Weaponds, _pos, Quaternion.identity);
        }
    }

    public void ChangeGold(int _gold)
    {
        PlayerPrefs.SetInt(KeySave.Gold, PlayerPrefs.GetInt(KeySave.Gold, 0) + _gold);
        PlayerPrefs.Save();
    }

    public void ChangeScore(int _score)
    {
        Score += _score;
        if (Score > PlayerPrefs.GetInt(KeySave.BestScore, 0))
        {
            PlayerPrefs.SetInt(KeySave.BestScore, Score);
            PlayerPrefs.Save();
        }
    }
}
