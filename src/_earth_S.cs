/*
 * Each frame nudges two pivot points along their local x axis, depending on whether a distance is
 * growing or shrinking, then orbits Moon around one pivot and Earth_Moon around the other, both
 * about this object's up axis. Awake resolves the three objects that Update then reads every
 * frame.
 */
using UnityEngine;



public class _earth_S : MonoBehaviour
{
    public Transform RotZero_Earth;
    public GameObject SolarSystem;
    public GameObject RotZero_Moon;
    private float RotSpeed;
    private float MoonSpeed;
    private float Max_Distance;
    private float Min_Distance;
    private float MaDistance_sun;
    private float MiDistance_sun;
    private Camera MoonCam;
    private GameObject Sun;
    private GameObject Moon;
    private GameObject Earth_Moon;

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
void Awake()
        
    {
        
        // All three objects are looked up under SolarSystem through Lab3D.
        Sun = Lab3D.GetChildGameObjectStartsWith(SolarSystem, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22860));
        Moon = Lab3D.GetChildGameObjectStartsWith(SolarSystem, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22872));
        Earth_Moon = Lab3D.GetChildGameObjectStartsWith(SolarSystem, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(22886));
    }



    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start()
        
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Update()
    {
        float round_Distance;
        float moon_Distance;

        moon_Distance = Vector3.Distance(this.gameObject.transform.position, Moon.transform.position);

        Max_Distance = moon_Distance;

        // Both branches leave Min_Distance equal to the current distance, so here it holds last
        // frame's value. The pivot steps +0.00003 while the Moon distance holds or grows and
        // -0.00003 while it shrinks. Min_Distance starts at 0, so the first step is positive.
        if (Max_Distance >= Min_Distance)
        {
            Min_Distance = Max_Distance;
            RotZero_Moon.transform.Translate(0.00003f, 0f, 0f, Space.Self);
        }
        else
        {
            Min_Distance = moon_Distance;
            RotZero_Moon.transform.Translate(-0.00003f, 0f, 0f, Space.Self);
        }

        Moon.transform.RotateAround(RotZero_Moon.transform.position, transform.up, MoonSpeed * Time.deltaTime);

        round_Distance = Vector3.Distance(this.gameObject.transform.position, Sun.transform.position);

        MaDistance_sun = round_Distance;
        
        // Same pattern as the Moon pivot, with MiDistance_sun holding the previous Sun distance.
        if (MaDistance_sun >= MiDistance_sun)
        {
            MiDistance_sun = MaDistance_sun;
            RotZero_Earth.transform.Translate(0.00003f, 0f, 0f, Space.Self);
        }
        else
        {
            MiDistance_sun = round_Distance;
            RotZero_Earth.transform.Translate(-0.00003f, 0f, 0f, Space.Self); 
        }

        // The angle grows with the distance to Sun: if RotSpeed plus round_Distance is 10 and
        // deltaTime is 0.02, the object turns 0.2 degrees, negated.
        Earth_Moon.transform.RotateAround(RotZero_Earth.position, transform.up, -(RotSpeed + round_Distance) * Time.deltaTime);

    }
}
