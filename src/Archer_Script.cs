/*
 * Drives a character that turns, walks, runs and throws an axe from keyboard and mouse input, all
 * from Update each frame. Holding the right mouse button turns the body and tilts the camera. Q
 * starts a throw: a 0.7 second countdown, then an axe prefab spawns at Axt_spawn and the held axe
 * hides for 2 seconds before it shows again. The fields c, Wurf and Waffe carry this throw state
 * between frames.
 */
using UnityEngine;

public class Archer_Script : MonoBehaviour {
   
    public GameObject Axt;
    public float Drehungsgeschwindigkeit = 50f;
    public GameObject Axt_Prefab;
    public Transform Axt_spawn;
    public GameObject MainCamera;
    public float Wurf;
    /// <summary>
    /// c is 0 while a throw is counting down and 1 otherwise; it starts at 1, so the held axe is
    /// shown once Waffe is 0.
    /// </summary>
    public int c = 1;
    public float Waffe; 
    private int WeaponHash = Animator.StringToHash("Weapon");
    private int runStateHash = Animator.StringToHash("Base Layer.Run");
    private int walkStateHash = Animator.StringToHash("Base Layer.Walking");
    private int idleStateHash = Animator.StringToHash("Base Layer.Idle");
    public Animator anim;
    private float x_Achse;
    private int Richtung; 
   
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    void Update()
    {


        if (Input.GetMouseButton(1))
        {
            // This reads the x component of the camera's rotation quaternion, not an angle;
            // outside ±0.2 the camera is nudged back 0.2 degrees per frame instead of following
            // Mouse Y.
            x_Achse = MainCamera.transform.rotation.x;
            transform.Rotate(0,Input.GetAxis("Mouse X"), 0);
            if(x_Achse >= -0.2f && x_Achse <= 0.2f)
            {
                MainCamera.transform.Rotate(-Input.GetAxis("Mouse Y"), 0, 0);
            }
            if (x_Achse < -0.2f)
            {
                MainCamera.transform.Rotate(0.2f, 0, 0);
            }
            else if (x_Achse > 0.2f)
            {
                MainCamera.transform.Rotate(-0.2f, 0, 0);
            }
            

        }
        // Runter dreh-timer
        if(Wurf > 0 && c == 0)
        {
            Wurf -= Time.deltaTime;
        }
        // Runter dreh-timer
        else if (Wurf <= 0 && anim.GetBool("Weapon") && c == 0)
        {
            c = 1;
            
            // Tilts the spawn point by the camera pitch (0.1 gives 10 degrees) for the spawn only;
            // the opposite Rotate after Instantiate restores it.
            Axt_spawn.transform.Rotate(MainCamera.transform.rotation.x * 100, 0f, 0f);
            Instantiate(Axt_Prefab,Axt_spawn.position,Axt_spawn.transform.rotation);
            Axt_spawn.transform.Rotate(-(MainCamera.transform.rotation.x * 100), 0f, 0f);
            Axt.SetActive(false);
            anim.SetBool("Weapon", false);
            Waffe = 2;
        }
        // Waffe erscheinen Timer
        if (Waffe > 0 && c == 1)
        {
            Waffe -= Time.deltaTime;
        }
        // Waffe erscheinen Timer
        if (Waffe <= 0 && c == 1)
        {
            Axt.SetActive(true);
        }

        // Richtung keeps the sign of the last nonzero Vertical input and starts at 0.
        if (Input.GetAxis("Vertical") > 0)
        {
            Richtung = 1;
        }
        if (Input.GetAxis("Vertical") < 0)
        {
            Richtung = -1;
        }
        Drehen();
        Gehen();
        if (Input.GetKey(KeyCode.E))
        {
            Gehen_zu_Rennen();
        }
        if (Input.GetKeyDown(KeyCode.Q))
        {
            // Pressing Q again restarts the countdown, even in the middle of a throw.
            Wurf = .7f;
            c = 0;
            Schießen();
        }
        
    }

    //Drehen
    public void Drehen()
    {
        // Full Horizontal input turns 50 degrees per second at the default speed.
        float Drehspeed = Input.GetAxis("Horizontal") * Time.deltaTime * Drehungsgeschwindigkeit;
        transform.Rotate(0f, Drehspeed, 0f);
    }
    //Laufen
    public void Gehen()
    {
        anim.SetFloat("Speed", Input.GetAxis("Vertical"));
        // Speed equals the Vertical axis, so the input is squared and its sign lost. The direction
        // comes from Richtung, the sign of the last Vertical input: 0.5 gives 0.25 times Richtung.
        float Schritt = Input.GetAxis("Vertical") * Time.deltaTime * anim.GetFloat("Speed") * Richtung;
        transform.Translate(0f, 0f, Schritt);
    }
    //Rennen
    public void Gehen_zu_Rennen()
    {
        // This runs after Gehen while E is held and adds a second step. With Run set and Vertical
        // at 1, it adds 3 units per second, and Abs leaves the direction to the sign of Vertical.
        if (anim.GetBool("Run"))
        {
            anim.SetFloat("Speed", 3f);
        }
        float Schritt = Input.GetAxis("Vertical") * Time.deltaTime * System.Math.Abs(anim.GetFloat("Speed"));
        transform.Translate(0f, 0f, Schritt);
    }
    //Schießen
    public void Schießen()
    {
        anim.SetTrigger(WeaponHash);
    }
    
}
