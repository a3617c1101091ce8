using UnityEngine;

public class ColliderEnemy : MonoBehaviour
{
    public EnemyControl Parent;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == KeySave.WeapondsHeroes && other.gameObject.GetComponent<WeapondsControl>().isCollision)
        {
            // Cleared first because Destroy waits until the end of the frame, so another trigger
            // in the same frame would count this weapon again.
            other.gameObject.GetComponent<WeapondsControl>().isCollision = false;
            Parent.OneHit();
            GameControl.Instance.AddEF(GameControl.Instance.efSmoke2, other.transform.position);
            Destroy(other.gameObject);
        }
    }
}
