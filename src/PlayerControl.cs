/*
 * Each OneHit plays the hit sound, drops Health by one from 5 and sets the bar to Health /
 * MaxHealth, which is 0.8 after the first hit; at zero it places the death effect and destroys the
 * player.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour
{
    public static PlayerControl Instance;
    public HealthControl ScriptsHealth;

    private int Health = 5;
    private int MaxHealth = 5;

    void Awake()
    {
        Instance = this;
    }

    public void OneHit()
    {
        SoundManager.Instance.PlayHit();
        Health--;
        ScriptsHealth.SetHealthBar((float) Health / MaxHealth);
        if (Health <= 0)
        {
            GameControl.Instance.AddEF(GameControl.Instance.efDide, this.transform.position);
            Destroy(this.gameObject);
        }
    }
}
