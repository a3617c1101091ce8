/*
 * Drives one enemy that wanders toward random points clamped to the game's enemy bounds and, once
 * its timer runs out, homes on its target when within 12 units. Objects tagged
 * KeySave.WeapondsNull that touch it are adopted as child weapons and spread evenly on a circle of
 * radius LengthWeaponds, each following an empty slot object created in Start. Each hit lowers
 * health, refreshes the health bar and adds a point; at zero health the enemy spawns an effect and
 * is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyControl : MonoBehaviour
{
    public Transform Target;
    private Vector3 tempTarget;
    /// <summary>
    /// Counts down in UpdateTime and is reset to 5 only when the target is found near, so once
    /// negative the distance check runs every frame until then.
    /// </summary>
    private float TimeCheckTarget = 5f;
    private float Speed = 3;
    private Vector3 MinPos, MaxPos;
    /// <summary>
    /// Half-width of the square around the current wander point from which the next point is drawn.
    /// </summary>
    private float RangeRandom = 5f;
    public List<GameObject> ListWeaponds = new List<GameObject>();
    /// <summary>
    /// Cap on adopted weapons and the number of slot objects CreateListPos creates.
    /// </summary>
    private int maxWeaponds = 10;
    public HealthControl ScriptsHealth;
    private float LengthWeaponds = 3.5f;

    public List<GameObject> ListPosWeaponds = new List<GameObject>();
    public Transform ParentWeaponds, parentPosWeaponds;

    private int Health = 5;
    private int MaxHealth = 5;

    public SpriteRenderer SpriteEnemy;
    public Color newColor;
    // Start is called before the first frame update
    void Start()
    {
        MinPos = GameControl.Instance.MinPosEnemy.transform.position;
        MaxPos = GameControl.Instance.MaxPosEnemy.transform.position;
        SetPosWeaponds();
        // Creates the empty slot objects that SetPos places on the circle and hands to weapons as
        // follow targets.
        CreateListPos();
        //Init
        SetTarget(PlayerControl.Instance.gameObject);
        GetSpriteEnemy();
        SpriteEnemy.color = newColor;
        GameControl.Instance.AddWeaponds(this.transform.position);
    }

    // Update is called once per frame
    void Update()
    {
        // Each frame: step toward the wander point, pick a new one once within 1 unit, then tick
        // the homing timer.
        MoveToPoint(tempTarget);
        CheckRandomTarget();
        UpdateTime();
    }

    public void MoveToPoint(Vector3 _Pos)
    {
        // Moves at most Speed units per second, so at 3 units and 60 fps about 0.05 units per
        // frame.
        transform.position = Vector2.MoveTowards(transform.position, _Pos, Time.deltaTime * Speed);
    }

    /// <summary>
    /// Draws each axis within RangeRandom of the current point, clamps it to the enemy bounds and
    /// fixes z at -1; from x=2 with bounds -10..4, x comes from -3..7 and 7 clamps to 4.
    /// </summary>
    public void RandomTarget()
    {
        //Range random
        float randomX = Random.Range(tempTarget.x - RangeRandom, tempTarget.x + RangeRandom);
        randomX = CheckMaxSize(randomX, MinPos.x, MaxPos.x);
        float randomY = Random.Range(tempTarget.y - RangeRandom, tempTarget.y + RangeRandom);
        randomY = CheckMaxSize(randomY, MinPos.y, MaxPos.y);
        tempTarget = new Vector3(randomX, randomY, -1);
    }

    private void CheckRandomTarget()
    {
        if((transform.position - tempTarget).magnitude <= 1f)
        {
            RandomTarget();
        }
    }

    private void UpdateTime()
    {
        TimeCheckTarget -= Time.deltaTime;
        if(TimeCheckTarget < 0)
        {
            CheckPosTarget();
        }
    }

    /// <summary>
    /// Homes by making the target's current position the wander point and restarting the 5-second
    /// timer; beyond 12 units the timer stays negative.
    /// </summary>
    private void CheckPosTarget()
    {
        if((Target.position - transform.position).magnitude < 12)
        {
            tempTarget = Target.position;
            TimeCheckTarget = 5f;
        }
    }

    /// <summary>
    /// Clamps a value into the range; 12 with range 0..10 returns 10.
    /// </summary>
    private float CheckMaxSize(float _Values, float _MinValues, float _MaxValues)
    {
        if (_Values < _MinValues)
        {
            _Values = _MinValues;
        }
        else
        {
            if (_Values > _MaxValues)
            {
                _Values = _MaxValues;
            }
        }
        return _Values;
    }

    public void SetTarget(GameObject _tg)
    {
        Target = _tg.transform;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Retagging as an enemy weapon stops a second pickup and lets ColliderHealth react to it.
        if(other.tag == KeySave.WeapondsNull)
        {
            if (ParentWeaponds.childCount < maxWeaponds)
            {
                other.tag = KeySave.WeapondsEnemy;
                // Reparenting must come first because SetPosWeaponds rebuilds its list from
                // ParentWeaponds' children and re-spaces them all.
                other.gameObject.transform.parent = ParentWeaponds;
                SetPosWeaponds();
                ListPosWeaponds.Add(other.gameObject);
            }
            else
            {
                // Over the cap the touching weapon is destroyed with a smoke effect instead.
                GameControl.Instance.AddEF(GameControl.Instance.efSmoke2, other.transform.position);
                Destroy(other.gameObject);
            }
        }
    }

    private void SetPosWeaponds()
    {
        ListWeaponds.Clear();
        for (int i = 0; i < ParentWeaponds.childCount; i++)
        {
            ListWeaponds.Add(ParentWeaponds.GetChild(i).gameObject);
        }
        SetPos(ListWeaponds.Count);
    }

    /// <summary>
    /// With 4 weapons the step is 90 degrees, giving angles 0, 90, 180 and 270; each slot is placed
    /// on the circle, the weapon is turned to its angle and told to follow its slot.
    /// </summary>
    private void SetPos(int numWeaponds)
    {
        var tempAlpha = 0f;
        // Avoids dividing by zero when no weapons are held; the loop then does nothing.
        if (numWeaponds > 0)
        {
            tempAlpha = 360f / numWeaponds;
            Debug.Log("Alpha:" + tempAlpha);
        }
        for (int i = 0; i < numWeaponds; i++)
        {
            var a = i * tempAlpha;
            ListPosWeaponds[i].transform.localPosition = GetPosG(a);
            ListWeaponds[i].transform.localEulerAngles = new Vector3(0, 0, a);
            ListWeaponds[i].GetComponent<WeapondsControl>().SetTarget(ListPosWeaponds[i].transform);
            Debug.Log("tempRad:" + a);
        }
    }

    /// <summary>
    /// Converts degrees to a point on the circle, so 90 gives about (0, 3.5, 0); every branch uses
    /// the same formula, and angles outside 0..360 return the origin.
    /// </summary>
    private Vector3 GetPosG(float _alpha)
    {
        Vector3 temp = new Vector3(0, 0, 0);
        //1
        if (_alpha >= 0 && _alpha < 90)
        {
            temp.y = (Mathf.Sin(Mathf.Deg2Rad * _alpha)) * LengthWeaponds;
            temp.x = (Mathf.Cos(Mathf.Deg2Rad * _alpha)) * LengthWeaponds;
        }
        //2
        if (_alpha >= 90 && _alpha < 180)
        {
            temp.y = (Mathf.Sin(Mathf.Deg2Rad * _alpha)) * LengthWeaponds;
            temp.x = (Mathf.Cos(Mathf.Deg2Rad * _alpha)) * LengthWeaponds;
        }
        //3
        if (_alpha >= 180 && _alpha < 270)
        {
            temp.y = (Mathf.Sin(Mathf.Deg2Rad * _alpha)) * LengthWeaponds;
            temp.x = (Mathf.Cos(Mathf.Deg2Rad * _alpha)) * LengthWeaponds;
        }
        //4
        if (_alpha >= 270 && _alpha <= 360)
        {
            temp.y = (Mathf.Sin(Mathf.Deg2Rad * _alpha)) * LengthWeaponds;
            temp.x = (Mathf.Cos(Mathf.Deg2Rad * _alpha)) * LengthWeaponds;
        }
        Debug.Log("Return Position Alpha " + _alpha + ":" + temp.ToString());
        return temp;
    }

    public void OneHit()
    {
        SoundManager.Instance.PlayHit();
        Health--;
        // The float cast avoids integer division; 3 of 5 health gives 0.6.
        float tempPer = (float) Health / MaxHealth;
        Debug.Log("HealthBar:" + tempPer);
        ScriptsHealth.SetHealthBar(tempPer);
        //Add Point
        GameControl.Instance.ChangeScore(1);
        CheckDie();
    }

    private void CheckDie()
    {
        // Spawns the death effect at the current position before the object is destroyed.
        if(Health <= 0)
        {
            GameControl.Instance.AddEF(GameControl.Instance.efDide, this.transform.position);
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Parenting the slots to parentPosWeaponds makes the local positions set by SetPos relative to
    /// it.
    /// </summary>
    private void CreateListPos()
    {
        for (int i = 0; i < maxWeaponds; i++)
        {
            GameObject temp = new GameObject();
            temp.transform.parent = parentPosWeaponds;
            ListPosWeaponds.Add(temp);
        }
    }

    /// <summary>
    /// The int overload of Random.Range excludes its upper bound, so the index stays valid for a
    /// non-empty sprite list.
    /// </summary>
    public void GetSpriteEnemy()
    {
        int a = Random.Range(0, GameControl.Instance.ListSpriteHeroes.Count);
        SpriteEnemy.sprite = GameControl.Instance.ListSpriteHeroes[a];
    }
}
