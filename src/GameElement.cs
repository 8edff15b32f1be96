/*
 * Drives each spawned element every frame, but only while GameController.Instence.IsStart is true,
 * moving it according to elementType. Boss, HoriPower and VerPower elements travel in straight
 * lines. When one leaves its bounds, it decrements a shared counter on CreatOtherElement and
 * destroys itself. The element that brings the counter to zero starts the other kind's wave, so
 * boss waves and power-grid waves alternate. Big elements chase the current player when it is
 * within DisTenceFollow, and otherwise wander between random points. SpecailCoin elements fall
 * until they drop below y -15. StartSetValueForProperty fills the settings from a table entry.
 */
using UnityEngine;

public class GameElement : MonoBehaviour
    {
        [Tooltip("元素Id")]
        public int Id;

        [Tooltip("元素类型")]
        public GameElementType elementType;

        [Tooltip("元素预制体")]
        public GameObject ElementPrefab;

        [Tooltip("元素名称")]
        public string Name = "Player";

        [Tooltip("元素大小")]
        public int Scale = 100;

        [Tooltip("距离多少开始追踪")]
        public int DisTenceFollow = 5;

        [Tooltip("元素移动速度")]
        public float MoveSpeed = 1.0f;

        [Tooltip("下一个间隔的时长")]
        public int IntervalTime = 1;

        [Tooltip("限制个数")]
        public int LimitCount;

        [Tooltip("每次出现的数量")]
        public int WaveNumber = 1;

        [Tooltip("电网缺口更换间隔")]
        public int GayIntervalTime = 1;

        [Tooltip("第一次出现的时间")]
        public int FirstShowTime;

        //主角Transform
        public Transform Player;
        //其他目标
        public Vector3 OtherTarget = new Vector3(0, 0, 0);

        // Use this for initialization
        void Start()
        {
            // Every element gets a first wander target. SpecailCoin elements also add 0 to 4 to
            // their speed, so with MoveSpeed 1 a coin falls at a speed from 1 to 5.
            OtherTarget = BigOtherTarget();
            if (elementType == GameElementType.SpecailCoin)
            {
                int r = Random.Range(0, 5);
                MoveSpeed += r;
            }
        }

        // Update is called once per frame
        void Update()
        {
            if (GameController.Instence.IsStart)
            {
                if (elementType == GameElementType.Boss)
                {
                    // Moves along negative local right and leaves once x falls outside -35 to 33.
                    this.transform.position -= this.transform.right * MoveSpeed * Time.deltaTime;

                    if (this.transform.position.x > 33f || this.transform.position.x < -35f)
                    {
                        // The counter drops before Destroy, which takes effect only after this
                        // frame's updates, so the check below still runs.
                        CreatOtherElement.Instence.BossCount--;
                        Destroy(this.gameObject);
                        // Only the last boss to leave triggers the next power-grid wave.
                        if (CreatOtherElement.Instence.BossCount <= 0)
                        {
                        //电网出现

                        Debug.Log(999);
							CreatOtherElement.Instence.CreatPowerBeforeBoss();
                        }
					}
                }
                else if (elementType == GameElementType.Big)
                {
                    if (GameController.Instence.CurrentPlayer != null)
                    {
                        // If there is no current player, Player keeps its previous value.
                        Player = GameController.Instence.CurrentPlayer.transform;
                    }
                    // Within DisTenceFollow the element chases the player at full speed. Otherwise
                    // it heads for OtherTarget at half speed and picks a new target once it is
                    // within 1 unit of the old one.
                    if (Vector3.Distance(Player.position, this.transform.position) <= DisTenceFollow)
                    {
                        BigMove(Player.position, MoveSpeed);
                    }
                    else
                    {
                        if (Vector3.Distance(OtherTarget, this.transform.position) <= 1)
                        {
                            OtherTarget = BigOtherTarget();
                        }
                        BigMove(OtherTarget, MoveSpeed * 0.5f);
                    }
                }
                else if (elementType == GameElementType.HoriPower)
                {
                    this.transform.position += this.transform.up * MoveSpeed * Time.deltaTime;

                    // HoriPower elements move along local up and leave once y falls outside -13.6
                    // to 13.
                    if (this.transform.position.y > 13f || this.transform.position.y < -13.6f)
                    {
                        CreatOtherElement.Instence.PowerCount--;
                        Destroy(this.gameObject);
                        if (CreatOtherElement.Instence.PowerCount <= 0)
                        {
                        CreatOtherElement.Instence.CreatBossBeforePower();
                        }
					}
                }
                else if (elementType == GameElementType.VerPower)
                {
                    this.transform.position += this.transform.up * MoveSpeed * Time.deltaTime;

                    // VerPower elements also move along local up, but their bounds are on x, from
                    // -19.6 to 19.3.
                    if (this.transform.position.x > 19.3f || this.transform.position.x < -19.6f)
                    {
                        CreatOtherElement.Instence.PowerCount--;
                        Destroy(this.gameObject);
                        if (CreatOtherElement.Instence.PowerCount <= 0)
                        {
                        Debug.Log(988);
                        CreatOtherElement.Instence.CreatBossBeforePower();
                        }
					} 
                }
                else if (elementType == GameElementType.SpecailCoin)
                {
                    // SpecailCoin elements fall along negative local up. They touch no wave
                    // counter, so their removal never triggers a wave.
                    this.transform.position -= this.transform.up * MoveSpeed * Time.deltaTime;

                    if (this.transform.position.y < -15f)
                    {
                        Destroy(this.gameObject);
                    }
                }
            }
        }

        /// <summary>
        /// 属性开始赋值方法
        /// </summary>
        /// <param name="info"></param>
        public void StartSetValueForProperty(GameElementDataTableInfo info)
        {
            // Id, Name, ElementPrefab and Player are not copied from the entry.
            this.elementType = info.elementType;
            this.Scale = info.Scale;
            this.DisTenceFollow = info.DisTenceFollow;
            this.MoveSpeed = info.MoveSpeed;
            this.LimitCount = info.LimitCount;
            this.FirstShowTime = info.FirstShowTime;
            this.IntervalTime = info.IntervalTime;
            this.WaveNumber = info.WaveNumber;
            this.GayIntervalTime = info.GayIntervalTime;
        }
    /// <summary>
    /// Boss电网目标生成
    /// </summary>
    /// <returns></returns>
    public Vector3 BigOtherTarget()
        {

            // With int arguments the upper bound is excluded, so X ranges over -15..14 and Y over
            // -10..7.
            int Y = Random.Range(-10, 8);
            int X = Random.Range(-15, 15);
            return new Vector3(X, Y, 0);
        }
    /// <summary>
    /// Boss电网移动方法
    /// </summary>
    /// <param name="pst"></param>
    /// <param name="speed"></param>
    private void BigMove(Vector3 pst, float speed)
    {
        Vector3 t = this.transform.position - pst;
        // t points from the target to this element, and its angle lies within -90..90 exactly when
        // t.x ≥ 0. At (5,0) with the target at (0,0), the angle is 0 and the yaw is 0. At (-5,3),
        // the angle is about 149 and the yaw is 180. Only the horizontal side matters.
        float Dir = Mathf.Atan2(t.y, t.x) * Mathf.Rad2Deg;
        if (Dir <= 90 && Dir >= -90)
        {
            Dir = 0;
        }
        else
        {
            Dir = 180;
        }
        this.transform.localEulerAngles = new Vector3(0, Dir, 0);
        // Lerp covers the fraction speed × deltaTime of the remaining distance each frame, so the
        // element slows as it nears the target. At speed 1 and 30 FPS that is about 3.3% per
        // frame.
        this.transform.position = Vector3.Lerp(this.transform.position, pst, speed*Time.deltaTime);


    }

}
