// Stand-in for the store asset's WeaponLauncher: Shoot fires only when FireRate seconds of
// Time.time have passed since the last shot and Ammo is left, and spends one. The host sets Ammo
// and FireRate, and reads Ammo and shots.
using UnityEngine;

public class WeaponLauncher : MonoBehaviour
{
    public int Ammo;
    public float FireRate;
    public int shots;
    float nextFireTime;

    public void Shoot()
    {
        if (Time.time < nextFireTime || Ammo <= 0) return;
        nextFireTime = Time.time + FireRate;
        Ammo--;
        shots++;
    }
}
