using UnityEngine;

/// <summary>
/// The recipes: three materials (0–5) with their counts each, and for weapons the base upgrade
/// price.
/// </summary>
public class CraftManager : MonoBehaviour {

	public static CraftManager instance;

	public class CraftData {
		public int MAT1, MAT1_NUM, MAT2, MAT2_NUM, MAT3, MAT3_NUM, UPGRADEPRICE;

		public CraftData(int mat1, int mat1_num, int mat2, int mat2_num, int mat3, int mat3_num, int upgradeprice) {
			MAT1 = mat1; MAT1_NUM = mat1_num;
			MAT2 = mat2; MAT2_NUM = mat2_num;
			MAT3 = mat3; MAT3_NUM = mat3_num;
			UPGRADEPRICE = upgradeprice;
		}
	}

	public CraftData[] CRAFTWEAPON = {
		new CraftData(0, 1, 1, 1, 2, 1, 300),
		new CraftData(0, 2, 1, 2, 2, 2, 400),
		new CraftData(1, 3, 2, 3, 3, 3, 500),
		new CraftData(2, 4, 3, 4, 4, 4, 700),
		new CraftData(3, 5, 4, 5, 5, 5, 1000),
	};

	public CraftData[] CRAFTCAR = {
		new CraftData(0, 3, 2, 3, 4, 3, 0),
		new CraftData(1, 5, 3, 5, 5, 5, 0),
		new CraftData(2, 8, 4, 8, 5, 8, 0),
	};

	void Awake () {
		instance = this;
	}
}
