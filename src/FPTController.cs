/*
 * Runs a first-person player. Each frame, while the game state and PlayerState are both 0, it
 * moves a CharacterController from the touch joystick, applies gravity and tints the aim sprite by
 * what a screen-centre ray hits. Awake loads three weapon slots from the saved inventory through
 * GetGunData, then ChangeGun shows the selected model and copies its damage and shot interval into
 * AT_Damage and AT_Speed. Ammo is kept per slot in PlayerWeaponData, and Fire, Reload and the
 * Reload_Weapon coroutine all read and write the entry at WeaponInt. Entering a car reparents the
 * player to the car found by the trigger and sets PlayerState to 1, which stops movement and
 * aiming.
 */
using UnityEngine;
using System.Collections;

public class FPTController : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so it refers to the most recently awakened controller.
    /// </summary>
    public static FPTController instance;

    private CharacterController controller;
    public float speed = 6.0F;
    public float jumpSpeed = 8.0F;
    public float gravity = 20.0F;
    [HideInInspector]
    public int PlayerState;
    /// <summary>
    /// Kept between frames so vertical speed builds up under gravity while airborne; horizontal
    /// input is only re-read on the ground.
    /// </summary>
    private Vector3 moveDirection = Vector3.zero;

    /// <summary>
    /// True for 0.2 s after Jump (see Jump_Cor); any grounded frame in that window gets upward
    /// speed.
    /// </summary>
    private bool Jumping = false;
    private bool Reloading = false;

    public bool NearCarBool = false;

    void Awake()
    {
        instance = this;
        controller = GetComponent<CharacterController>();
        Jumping = false;
        Reloading = false;
        // Screen centre, used as the aim and fire ray origin; integer halves, e.g. 1920x1080 gives
        // (960, 540).
        posvec2 = new Vector2((Screen.width / 2), (Screen.height / 2));
        at_speed_stream = 0;

        WeaponType = 0;
        WeaponInt = 0;
        MeleeBool = false;
        NearCarBool = false;

        // Must run before ChangeGun, which reads the WeaonOb, WeaonAni and PlayerWeaponData
        // entries filled here.
        GetGunData();

        ChangeGun(WeaponInt);

    }

    void GetGunData()
    {
        // Each inventory value indexes WeaponInven, WeaponAnimation and the weapon database. The
        // data row is read as [0] damage, [1] shot interval, [2] clip size, [3] type. The clip
        // starts full with four clips in reserve, e.g. clip 30 gives 30 loaded and 120 extra.
        for (int i = 0; i < 3; i++)
        {
            WeaonOb[i] = WeaponInven[Singleton<DataManager>.Instance.gameData.playerWeaponInven[i]];
            WeaonAni[i] = WeaponAnimation[Singleton<DataManager>.Instance.gameData.playerWeaponInven[i]];
            float[] Weapon_Data = DataBaseScript.instance.DataGetWeapon(Singleton<DataManager>.Instance.gameData.playerWeaponInven[i], 0);
            PlayerWeaponData[i].WeaponDamage = (int)Weapon_Data[0];
            PlayerWeaponData[i].WeaponAtspeed = Weapon_Data[1];
            PlayerWeaponData[i].WeaponClip = (int)Weapon_Data[2];
            PlayerWeaponData[i].WeaponType = (int)Weapon_Data[3];
            PlayerWeaponData[i].WeaponNowBullet = (int)Weapon_Data[2];
            PlayerWeaponData[i].WeaponExtraBullet = (int)Weapon_Data[2] * 4;
        }
    }

    void ChangeGun(int GunNumb)
    {
        // The type comes from GunNumb and the rest from WeaponInt; both callers pass WeaponInt, so
        // they agree.
        WeaponType = PlayerWeaponData[GunNumb].WeaponType;
        AT_Damage = PlayerWeaponData[WeaponInt].WeaponDamage;
        AT_Speed = PlayerWeaponData[WeaponInt].WeaponAtspeed;
        // Hides every slot's model before showing the chosen one, so only one is visible.
        for (int i = 0; i < WeaonOb.Length; i++)
            WeaonOb[i].SetActive(false);

        WeaonOb[WeaponInt].SetActive(true);
        Gunani = WeaonAni[WeaponInt];

        // Type 0 is melee; any other value is treated as ranged.
        if (WeaponType == 0)
            MeleeBool = true;
        else
            MeleeBool = false;

    }

    void changegun_right()
    {
        // The index stops at the last slot instead of wrapping. Switching is refused during a
        // reload so the reload coroutine finishes on the slot it started on.
        if (WeaponInt < WeaonOb.Length - 1 && !Reloading)
        {
            Ef_Manager.instance.PLAY_SFX_ETC(7);
            WeaponInt++;
            ChangeGun(WeaponInt);
        }
    }

    void changegun_left()
    {
        if (WeaponInt > 0 && !Reloading)
        {
            Ef_Manager.instance.PLAY_SFX_ETC(7);
            WeaponInt--;
            ChangeGun(WeaponInt);
        }
    }
    void Update()
    {
        // A death sets game_state to 3 and CarIn sets PlayerState to 1, and either one freezes
        // movement here.
        if (GameScript.game_state == 0 && PlayerState == 0)
        {
            // Time since the last shot; Fire compares it with AT_Speed and resets it.
            at_speed_stream += Time.deltaTime;

            // Airborne frames skip this block, so the player keeps their horizontal speed in the
            // air.
            if (controller.isGrounded)
            {
                moveDirection = new Vector3(FPTouchControllerValue.Joystick.x, 0, FPTouchControllerValue.Joystick.y);
                // Turns joystick x (strafe) and y (forward) into world space using the player's
                // facing.
                moveDirection = transform.TransformDirection(moveDirection);
                moveDirection *= speed;

                if (Jumping)
                {
                    moveDirection.y = jumpSpeed;
                }
            }

            Check_Ray();
            // Applied every frame, grounded or not, e.g. gravity 20 at 60 fps removes about 0.33
            // per frame; on the ground the next frame rebuilds y from zero.
            moveDirection.y -= gravity * Time.deltaTime;
            controller.Move(moveDirection * Time.deltaTime);
        }
    }


    void Jump()
    {
        // Only starts from the ground; Update then applies jumpSpeed during the coroutine's 0.2 s
        // window.
        if (controller.isGrounded)
        {
            StartCoroutine("Jump_Cor");
            Ef_Manager.instance.PLAY_SFX_ETC(0);
        }
    }


    void Check_Ray()
    {
        Ray ray = maincam.ScreenPointToRay(posvec2);
        RaycastHit hit;


        // Nothing within 1000 units leaves the crosshair colour unchanged.
        if (Physics.Raycast(ray, out hit, 1000f))
        {
            // These are the same tags Fire damages, Head at double.
            if (hit.collider.gameObject.tag.Equals("Enemy") || hit.collider.gameObject.tag.Equals("Head"))
                Sprite_Aim.color = Color.red;
            else
                Sprite_Aim.color = Color.white;

        }
    }

    IEnumerator Jump_Cor()
    {
        Jumping = true;
        yield return new WaitForSeconds(0.2f);
        Jumping = false;
    }




    public Vector2 posvec2;
    public Camera maincam;
    /// <summary>
    /// Minimum seconds between shots, also used to scale the fire animation.
    /// </summary>
    public float AT_Speed;
    public int AT_Damage;
    public int Bullet;
    private float at_speed_stream;
    //normal shot effect
    public Animation Gunani;
    public GameObject FirePos;
    public ParticleSystem EF_FIRE;
    public GameObject EF_BULLET;
    public GameObject moveThis;
    public UISprite Sprite_Aim;
    [HideInInspector]
    public int WeaponType;
    [HideInInspector]
    public int WeaponInt;
    [HideInInspector]
    public bool MeleeBool;

    /// <summary>
    /// The three equipped models, taken from WeaponInven by inventory index.
    /// </summary>
    public GameObject[] WeaonOb = new GameObject[3];
    public GameObject[] WeaponInven = new GameObject[5];
    public Animation[] WeaponAnimation = new Animation[5];
    public Animation[] WeaonAni;
    /// <summary>
    /// Sized 5, but GetGunData fills and the rest of the class uses only the first three.
    /// </summary>
    public WeaponDataClass[] PlayerWeaponData = new WeaponDataClass[5];
    public WeaponDataClass PlayerCurrentWeaponData;

    [System.Serializable]
    public class WeaponDataClass
    {
        public int WeaponType;
        public int WeaponDamage;
        public float WeaponAtspeed;
        public int WeaponClip;
        public int WeaponNowBullet;
        public int WeaponExtraBullet;
    }

    void Reload()
    {
        // Needs no reload running, reserve above 0 and a clip that is not already full.
        if (!Reloading && PlayerWeaponData[WeaponInt].WeaponExtraBullet > 0 && PlayerWeaponData[WeaponInt].WeaponClip != PlayerWeaponData[WeaponInt].WeaponNowBullet)
        {
            Reloading = true;
            Gunani.Stop();
            Gunani.Play("reload", PlayMode.StopAll);
            StartCoroutine("Reload_Weapon");
        }
    }

    IEnumerator Reload_Weapon()
    {
        // Ammo moves only after 2 s. E.g. clip 30, loaded 10, reserve 50: reserve 20 and loaded
        // 40, then the 10 over clip go back, giving 30 loaded and 30 reserve.
        yield return new WaitForSeconds(2.0f);
        int extrabullet = PlayerWeaponData[WeaponInt].WeaponExtraBullet;
        int nowbullet = PlayerWeaponData[WeaponInt].WeaponNowBullet;
        int clipbullet = PlayerWeaponData[WeaponInt].WeaponClip;

        extrabullet -= clipbullet;
        nowbullet += clipbullet;


        // Reserve short of a full clip: the shortfall is taken back off, e.g. reserve 5, loaded
        // 10, clip 30 ends as 15 loaded and 0 reserve.
        if (extrabullet < 0)
        {
            nowbullet += extrabullet;
            extrabullet = 0;
        }

        // Anything above clip size returns to reserve, so loaded never exceeds the clip.
        if (nowbullet > clipbullet)
        {
            extrabullet += nowbullet - clipbullet;
            nowbullet = clipbullet;
        }

        PlayerWeaponData[WeaponInt].WeaponExtraBullet = extrabullet;
        PlayerWeaponData[WeaponInt].WeaponNowBullet = nowbullet;

        // Cleared last, so firing and weapon switching stay blocked for the whole reload.
        Reloading = false;

    }

    public void Fire()
    {
        // Needs the interval elapsed, loaded ammo above 0 and no reload. The ammo check also gates
        // melee, although only ranged shots use ammo.
        if (at_speed_stream >= AT_Speed && PlayerWeaponData[WeaponInt].WeaponNowBullet > 0 && !Reloading)
        {
            // The inventory value picks the gunfire sound.
            int gunnumber = Singleton<DataManager>.Instance.gameData.playerWeaponInven[WeaponInt];
            Ef_Manager.instance.PLAY_SFX_GUNFIRE(gunnumber);
            if (WeaponType == 1)
            {
                EF_FIRE.Play();

                PlayerWeaponData[WeaponInt].WeaponNowBullet--;
            }

            // Stretches the fire clip to last AT_Speed seconds, e.g. length 0.5 and AT_Speed 0.25
            // give playback speed 2.
            float animfirelength = Gunani["fire"].length;
            Gunani.Stop();
            Gunani["fire"].speed = animfirelength / AT_Speed;
            Gunani.Play("fire", PlayMode.StopAll);

            var ray = maincam.ScreenPointToRay(posvec2);
            RaycastHit hit;
            // A ranged shot that hits nothing within 200.5 units spends ammo but has no effect;
            // melee always skips this test and takes the branch below.
            if (Physics.Raycast(ray, out hit, 200.5f) && WeaponType == 1)
            {
                if (hit.collider.gameObject.tag.Equals("Enemy"))
                {
                    // Delivered with SendMessage, so the receiver needs a Hit(int) method; head
                    // hits pass double damage.
                    hit.collider.gameObject.SendMessage("Hit", AT_Damage);
                    Instantiate(Ef_Manager.instance.EF_BLOOD, hit.point, transform.rotation);
                }
                else if (hit.collider.gameObject.tag.Equals("Head"))
                {
                    Debug.Log("Head Shot");
                    hit.collider.gameObject.SendMessage("Hit", AT_Damage * 2);
                    Instantiate(Ef_Manager.instance.EF_BLOOD, hit.point, transform.rotation);
                }
                else if (hit.collider.gameObject.tag.Equals("ground"))
                {
                    // moveThis is moved to the hit point, and the bullet effect is spawned there
                    // with its up axis along the surface normal.
                    moveThis.transform.position = hit.point;
                    moveThis.transform.rotation = hit.collider.gameObject.transform.rotation;
                    GameObject nowarrow = Instantiate(EF_BULLET, moveThis.transform.position, hit.transform.rotation) as GameObject;
                    nowarrow.transform.up = hit.normal;
                }
                else if(hit.collider.gameObject.tag.Equals("Car"))
                {
                    moveThis.transform.position = hit.point;
                    moveThis.transform.rotation = hit.collider.gameObject.transform.rotation;
                    GameObject nowarrow = Instantiate(EF_BULLET, moveThis.transform.position, hit.transform.rotation) as GameObject;
                    nowarrow.transform.up = hit.normal;
                } 
            }
            else if (WeaponType == 0)
            {
                StartCoroutine("MeleeAttack");
            }
            // Reset only when a shot is actually taken.
            at_speed_stream = 0;
        }
        else if (PlayerWeaponData[WeaponInt].WeaponNowBullet <= 0)
        {
            // An empty clip reloads automatically if reserve remains; a shot refused only for
            // cooldown or an ongoing reload does nothing.
            if (PlayerWeaponData[WeaponInt].WeaponExtraBullet > 0)
                Reload();
            else
                Debug.Log("no bullet");
        }
    }

    IEnumerator MeleeAttack()
    {
        // Melee spawns its attack object 0.3 s after the swing, at ATPOS, facing the way the
        // camera faces.
        yield return new WaitForSeconds(0.3f);
        Instantiate(Ef_Manager.instance.OB_ATMELEE, ATPOS.transform.position, maincam.transform.rotation);
    }

    void Hit(int Damage)
    {
        // Player HP lives on GameScript. At 0 or below, the death camera runs and game_state 3
        // stops Update.
        GameScript.instance.HP -= Damage;
        GameScript.instance.REDIMGON();

        if (GameScript.instance.HP <= 0)
        {
            GameScript.instance.DEATHCAM();
            GameScript.game_state = 3;
        }
    }

    public GameObject ATPOS;

    void GetItem(int ItemIndex_)
    {
        EffectManager.instance.AudioPlay(3);
        // Adds one to the material count at ItemIndex_ and shows a pickup text for that item.
        Mat_Manager.instance.MAT1HAVE[ItemIndex_]++;
        GameScript.instance.GETMATTEXT(ItemIndex_, 1);
        Debug.Log("itemget");
    }

    void GetAmmo()
    {

        Ef_Manager.instance.PLAY_SFX_ETC(6);
        // Adds 30 to the current slot's reserve only, with no cap.
        PlayerWeaponData[WeaponInt].WeaponExtraBullet += 30;
        Debug.Log("Ammoget");
    }

    public GameObject CarOb;

    void CarIn()
    {
        // Uses the car last recorded by OnTriggerStay. The player is parented at local offset (0,
        // 4, 0.5) with the controller off so it cannot push against the car, and PlayerState 1
        // stops Update.
        CarOb.GetComponent<jCar>().ActiveBool = true;
        gameObject.transform.parent = CarOb.transform;
        gameObject.transform.localPosition = new Vector3(0, 4f, 0.5f);
        GetComponent<CharacterController>().enabled = false;
        PlayerState = 1;
    }

    void CarOut()
    {
        // Re-enables the controller and clears the parent, then resets both the player and camera
        // 0 to world-aligned rotation.
        GetComponent<CharacterController>().enabled = true;
        CarOb.GetComponent<jCar>().ActiveBool = false;
        gameObject.transform.parent = null;
        GameScript.instance.Camera_Player[0].gameObject.transform.rotation = Quaternion.identity;
        gameObject.transform.rotation = Quaternion.identity;
        PlayerState = 0;

    }

    void OnTriggerStay(Collider other)
    {
        // Runs each physics step while inside a car trigger, so CarOb is the last car touched;
        // leaving clears only the flag and keeps CarOb.
        if (other.tag == "Car")
        {
            NearCarBool = true;
            CarOb = other.gameObject;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Car")
        {
            NearCarBool = false;
        }

    }
}
