using UnityEngine;

/// <summary>
/// A weapon; once held it follows its slot around its holder.
/// </summary>
public class WeapondsControl : MonoBehaviour
{
    // Cleared on the first hit, so a weapon hits once.
    public bool isCollision = true;
    public float Speed = 10f;
    private Transform Target;

    void Update()
    {
        if (Target != null)
        {
            transform.position = Vector3.MoveTowards(transform.position, Target.position, Speed * Time.deltaTime);
        }
    }

    public void SetTarget(Transform _target)
    {
        Target = _target;
    }
}
