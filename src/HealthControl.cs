using UnityEngine;

public class HealthControl : MonoBehaviour
{
    public Transform HealthBar;

    /// <summary>
    /// Scales the bar on x: 1 full, 0 empty.
    /// </summary>
    public void SetHealthBar(float _per)
    {
        Vector3 temp = HealthBar.localScale;
        temp.x = _per;
        HealthBar.localScale = temp;
    }
}
