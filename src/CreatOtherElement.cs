using UnityEngine;

/// <summary>
/// Spawns the hazard waves from the element table. GameElement counts them down and calls the other
/// wave when the last one leaves, so bosses and power grids alternate.
/// </summary>
public class CreatOtherElement : MonoBehaviour
{
	public static CreatOtherElement Instence = null;
	public int BossCount;
	public int PowerCount;

	void Awake()
	{
		Instence = this;
	}

	/// <summary>
	/// Boss波次：从右边缘进入，向左穿过
	/// </summary>
	public void CreatBossBeforePower()
	{
		BossCount = CreatWave(GameElementType.Boss, new Vector3(33, 6, 0), new Vector3(0, -6, 0), Vector3.zero);
	}

	/// <summary>
	/// 电网波次：水平电网从下边缘向上，竖直电网从左边缘向右（转 -90 度，up 沿 +x）
	/// </summary>
	public void CreatPowerBeforeBoss()
	{
		PowerCount = CreatWave(GameElementType.HoriPower, new Vector3(-8, -13.6f, 0), new Vector3(8, 0, 0), Vector3.zero)
			+ CreatWave(GameElementType.VerPower, new Vector3(-19.6f, 5, 0), new Vector3(0, -5, 0), new Vector3(0, 0, -90));
	}

	int CreatWave(GameElementType type, Vector3 first, Vector3 step, Vector3 angles)
	{
		GameElementDataTableInfo row = LoadGameConfigDB.Instance.m_GameElementDataTable.ElementDataTable.Find(info => info.elementType == type);
		for (int i = 0; i < row.WaveNumber; i++)
		{
			GameObject go = new GameObject(row.Name);
			go.transform.position = first + step * i;
			go.transform.localEulerAngles = angles;
			new GameElementInfo().SetPropertyInfo(row, go.AddComponent<GameElement>());
		}
		return row.WaveNumber;
	}
}
