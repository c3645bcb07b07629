/*
 * Drives a weapon screen that steps through weapons by index and shows the current one's sprite,
 * stats, craft cost and upgrade price. It lets the player craft that weapon, upgrade it, or equip
 * it into inventory slot 1 or 2. NowWeaponInt is the shared cursor, and each successful action
 * changes saved data through DataManager, calls SaveData, then rebuilds the view. SetWeaponOb also
 * refreshes the cached material counts and Price_Upgrade that tocraft and toupgrade check, so it
 * must have run for the current weapon before those actions.
 */
using UnityEngine;

public class Weapon_Script : MonoBehaviour {

    public GameObject[] Sprite_Weapon;
    public GameObject BTN_RIGHT;
    public GameObject BTN_LEFT;
    public UILabel LABEL_WEAPONNAME;
    /// <summary>
    /// Index of the shown weapon, kept between 0 and Sprite_Weapon.Length - 1 by toright and
    /// toleft; it also indexes the craft table, the levels and the ownership flags.
    /// </summary>
    int NowWeaponInt;

    public GameObject UI_LOCK;
    public UILabel LABEL_LV;
    public UILabel LABEL_DAM;
    public UILabel LABEL_FR;
    public UILabel LABEL_AM;

    public UISprite[] UISPRITE_WEAPON;

    public GameObject UI_CRAFT;
    public UISprite[] Sprite_Material_Craft;
    public UILabel[] Label_Material_Craft;
    /// <summary>
    /// Material ids, required amounts and owned amounts for the current weapon, cached by
    /// SetCraftUI and read later by tocraft.
    /// </summary>
    int mat1;
    int mat2;
    int mat3;
    int mat1_num;
    int mat2_num;
    int mat3_num;
    int nowmat1_num;
    int nowmat2_num;
    int nowmat3_num;

    public UILabel Label_UpgradePrice;
    int Price_Upgrade;
    /// <summary>
    /// After SetInvenSprite this refers to the same array as the saved playerWeaponInven, so a
    /// write through either one is seen through the other.
    /// </summary>
    int[] Inven_Instance=new int[3];

    public GameObject BTN_UPGRADE;

    // Use this for initialization
    void Start() {
        NowWeaponInt = 0;
        SetWeaponOb();
        SetInvenSprite();
    }

    void SetCraftUI() {
        mat1 = CraftManager.instance.CRAFTWEAPON[NowWeaponInt].MAT1;
        mat1_num = CraftManager.instance.CRAFTWEAPON[NowWeaponInt].MAT1_NUM;
        mat2 = CraftManager.instance.CRAFTWEAPON[NowWeaponInt].MAT2;
        mat2_num = CraftManager.instance.CRAFTWEAPON[NowWeaponInt].MAT2_NUM;
        mat3 = CraftManager.instance.CRAFTWEAPON[NowWeaponInt].MAT3;
        mat3_num = CraftManager.instance.CRAFTWEAPON[NowWeaponInt].MAT3_NUM;

        nowmat1_num = DataManager.Instance.gameData.playerMaterialHave[mat1];
        nowmat2_num = DataManager.Instance.gameData.playerMaterialHave[mat2];
        nowmat3_num = DataManager.Instance.gameData.playerMaterialHave[mat3];

        // Each label reads owned / required, so 3 owned of 5 needed shows "3 / 5"; the sprites are
        // named "m" plus the material id.
        Label_Material_Craft[0].text = nowmat1_num+" / "+mat1_num;
        Label_Material_Craft[1].text = nowmat2_num + " / " + mat2_num;
        Label_Material_Craft[2].text = nowmat3_num + " / " + mat3_num;

        Sprite_Material_Craft[0].spriteName = "m"+mat1;
        Sprite_Material_Craft[1].spriteName = "m" + mat2;
        Sprite_Material_Craft[2].spriteName = "m" + mat3;
    }

    void ChangeWeapon(int WY) {
        switch(WY) {
            case 0:
                EffectManager.instance.AudioPlay(2);
                break;

            case 1:
                // Weapon 0 is never placed in slot 1 or 2, and an unowned weapon is refused with
                // the failure clip.
                if(DataManager.Instance.gameData.playerWeaponHave[NowWeaponInt] && NowWeaponInt != 0) {
                    // If the weapon already sits in the other slot, the two slots swap so one
                    // weapon never fills both. With slots [0, 3, 5] and weapon 5 chosen, slot 2
                    // gets 3 and slot 1 gets 5. Slot 2 is written first because Inven_Instance
                    // shares the same array, so slot 1 must still hold 3 when it is read.
                    if(Inven_Instance[2] == NowWeaponInt) {
                        DataManager.Instance.gameData.playerWeaponInven[2] = Inven_Instance[1];
                        DataManager.Instance.gameData.playerWeaponInven[1] = NowWeaponInt;
                    } else {
                        DataManager.Instance.gameData.playerWeaponInven[1] = NowWeaponInt;
                    }
                    DataManager.Instance.SaveData();
                    SetInvenSprite();
                    EffectManager.instance.AudioPlay(0);
                } else {
                    EffectManager.instance.AudioPlay(2);
                }
                break;

            case 2:
                if(DataManager.Instance.gameData.playerWeaponHave[NowWeaponInt] && NowWeaponInt != 0) {
                    // Mirror of the slot 1 case, with the swap and the write order reversed.
                    if(Inven_Instance[1] == NowWeaponInt) {
                        DataManager.Instance.gameData.playerWeaponInven[1] = Inven_Instance[2];
                        DataManager.Instance.gameData.playerWeaponInven[2] = NowWeaponInt;
                    } else {
                        DataManager.Instance.gameData.playerWeaponInven[2] = NowWeaponInt;
                    }
                    DataManager.Instance.SaveData();
                    SetInvenSprite();
                    EffectManager.instance.AudioPlay(0);
                } else {
                    EffectManager.instance.AudioPlay(2);
                }
                break;
        }
    }

    void SetInvenSprite() {
        // Shares the saved array instead of copying it, which lets ChangeWeapon read the current
        // slots through Inven_Instance; sprites are named "W" plus the weapon id.
        Inven_Instance = DataManager.Instance.gameData.playerWeaponInven;
        UISPRITE_WEAPON[0].spriteName = "W" + Inven_Instance[0];
        UISPRITE_WEAPON[1].spriteName = "W" + Inven_Instance[1];
        UISPRITE_WEAPON[2].spriteName = "W" + Inven_Instance[2];
    }

    void SetWeaponOb() {
        for(int i = 0; i < Sprite_Weapon.Length; i++) {
            Sprite_Weapon[i].SetActive(false);
        }

        Sprite_Weapon[NowWeaponInt].SetActive(true);

        int nowprice = CraftManager.instance.CRAFTWEAPON[NowWeaponInt].UPGRADEPRICE;
        int nowLv = DataManager.Instance.gameData.playerWeaponLv[NowWeaponInt];

        // The price grows with the square of the level: a base of 500 at level 2 gives 500 + 300 *
        // 4 = 1700, and at level 0 the price is just the base.
        Price_Upgrade = nowprice + (nowprice - 200) * nowLv * nowLv;
        Label_UpgradePrice.text = ""+Price_Upgrade;

        if(DataManager.Instance.gameData.playerWeaponHave[NowWeaponInt]) {
            UI_CRAFT.SetActive(false);
            UI_LOCK.SetActive(false);
            // Owned weapons can be upgraded while below level 10; unowned ones show the lock and
            // craft panels instead.
            if(DataManager.Instance.gameData.playerWeaponLv[NowWeaponInt]<10) {
				BTN_UPGRADE.SetActive(true);
			} else {
				BTN_UPGRADE.SetActive(false);
			}
        } else {
            UI_CRAFT.SetActive(true);
            UI_LOCK.SetActive(true);
            BTN_UPGRADE.SetActive(false);
        }
        // Craft data is refreshed for owned weapons too, which keeps tocraft's cached amounts
        // matched to NowWeaponInt.
        SetCraftUI();
        CheckBtnRL();
        SetAbility();
    }

    void SetAbility() {
        int nowLv = DataManager.Instance.gameData.playerWeaponLv[NowWeaponInt];
        // weaponData[0], weaponData[1] and weaponData[2] fill damage, fire rate and ammo. Damage
        // and ammo are shown truncated to whole numbers.
        float[] weaponData = DataBaseScript.instance.DataGetWeapon(NowWeaponInt, nowLv);

        LABEL_LV.text = "LV. "+nowLv;
        LABEL_DAM.text = "" + (int)weaponData[0];
        LABEL_FR.text = "" + weaponData[1];
        LABEL_AM.text = "" + (int)weaponData[2];
    }

    void CheckBtnRL() {
        // With four weapon sprites, index 3 hides the right arrow and index 0 hides the left one.
        if(NowWeaponInt >= Sprite_Weapon.Length - 1) {
            BTN_RIGHT.SetActive(false);
        } else {
            BTN_RIGHT.SetActive(true);
        }
        if(NowWeaponInt <= 0) {
            BTN_LEFT.SetActive(false);
        } else {
            BTN_LEFT.SetActive(true);
        }
    }

    void toright() {
        if(NowWeaponInt < Sprite_Weapon.Length - 1) {
            NowWeaponInt++;
            SetWeaponOb();
            EffectManager.instance.AudioPlay(0);
        } else {
            EffectManager.instance.AudioPlay(2);
        }
    }
    void toleft() {
        if(NowWeaponInt > 0) {
            NowWeaponInt--;
            SetWeaponOb();
            EffectManager.instance.AudioPlay(0);
        } else {
            EffectManager.instance.AudioPlay(2);
        }
    }

    void tocraft() {
        // Compares against the owned counts cached by the last SetCraftUI call, not fresh data. On
        // success it spends the materials, saves ownership and rebuilds the view, which reveals
        // the upgrade button. It then reports an achievement and a first-time craft event.
        if(mat1_num <= nowmat1_num && mat2_num <= nowmat2_num && mat3_num <= nowmat3_num) {
            DataManager.Instance.gameData.playerMaterialHave[mat1] -= mat1_num;
            DataManager.Instance.gameData.playerMaterialHave[mat2] -= mat2_num;
            DataManager.Instance.gameData.playerMaterialHave[mat3] -= mat3_num;

            DataManager.Instance.gameData.playerWeaponHave[NowWeaponInt] = true;
            DataManager.Instance.SaveData();

            SetWeaponOb();

            EffectManager.instance.AudioPlay(1);

            AchieveRank();

            IgaworksUnityPluginAOS.Adbrix.firstTimeExperience("WEAPON_CRAFT");
        } else {
            EffectManager.instance.AudioPlay(2);
        }
    }
    void AchieveRank() {
        Prime31.PlayGameServices.unlockAchievement("ACHIEVEMENT_ID",true);
    }
    void toupgrade() {
        // Price_Upgrade is the price for the current level set by SetWeaponOb; after the level
        // rises, SetWeaponOb recomputes it and hides the button once level 10 is reached.
        if(DataManager.Instance.gameData.gold >= Price_Upgrade) {
            DataManager.Instance.gameData.gold -= Price_Upgrade;
            DataManager.Instance.gameData.playerWeaponLv[NowWeaponInt]++;
            DataManager.Instance.SaveData();

            SetWeaponOb();
            EffectManager.instance.AudioPlay(1);
            IgaworksUnityPluginAOS.Adbrix.firstTimeExperience("WEAPON_UPGRADE");
        } else {
            EffectManager.instance.AudioPlay(2);
        }
    }


    // Update is called once per frame
    void Update() {

    }
}
