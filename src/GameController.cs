using UnityEngine;

/// <summary>
/// Holds whether a game is running; elements move only while IsStart is true.
/// </summary>
public class GameController : MonoBehaviour
{
	public static GameController Instence = null;
	public bool IsStart;
	//主角，由场景设置
	public GameObject CurrentPlayer;

	void Awake()
	{
		Instence = this;
	}
}
