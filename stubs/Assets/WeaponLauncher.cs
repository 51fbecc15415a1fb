// Stand-in for the store asset's WeaponLauncher: Shoot fires only when FireRate seconds of
// Time.time have passed since the last shot and Ammo is left; it spends one and spawns a copy of
// the Missile prefab at the launcher's position and rotation. The host sets Ammo, FireRate and
// Missile, and reads Ammo and shots.
using UnityEngine;

public class WeaponLauncher : MonoBehaviour
{
    public int Ammo;
    public float FireRate;
    public GameObject Missile;
    public int shots;
    float nextFireTime;

    public void Shoot()
    {
        if (Time.time < nextFireTime || Ammo <= 0) return;
        nextFireTime = Time.time + FireRate;
        Ammo--;
        shots++;
        if (Missile != null) Instantiate(Missile, transform.position, transform.rotation);
    }
}
