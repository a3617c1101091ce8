using UnityEngine;

public class ColliderHealth : MonoBehaviour
{
    public PlayerControl Parent;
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
        if(other.tag == KeySave.WeapondsEnemy && other.gameObject.GetComponent<WeapondsControl>().isCollision)
        {
            // The same guard as on the enemy side: the flag stops a weapon that touches two
            // colliders in one frame from hitting twice.
            other.gameObject.GetComponent<WeapondsControl>().isCollision = false;
            Parent.OneHit();
            GameControl.Instance.AddEF(GameControl.Instance.efSmoke2, other.transform.position);
            Destroy(other.gameObject);
        }
    }
}
