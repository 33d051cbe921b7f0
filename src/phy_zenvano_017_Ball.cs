/*
 * Keeps a ball inside fixed bounds and reacts when it touches dot objects. While the shared
 * controller's isFixBallPos flag is set, Update clamps the ball's position. When the ball's
 * trigger overlaps a dot during a drop, it plays a sound, turns off gravity on the controller's
 * rigidbody and may spawn a new dot at the predicted landing point. Collision handlers stop or
 * flatten its motion.
 */
using UnityEngine;

public class phy_zenvano_017_Ball : MonoBehaviour
{
	public static phy_zenvano_017_Ball instance;
	public Transform DotTra;
	public Transform Bottom;
	public GameObject blackDot;
	public bool hadDot;
	private Rigidbody ballRigid;
	private AudioSource audioSource;
	public bool isJianSu;
	private void Start()
	{
		hadDot = false;
		instance = this;
		audioSource = GetComponent<AudioSource>();
		isJianSu = false;
		ballRigid = GetComponent<Rigidbody>();
	}
	
	private void Update()
	{
		Vector3 tempV;
		if (phy_zenvano_017.instance.isFixBallPos)
		{
			// tempV is captured before any write, so the x test below uses the position from
			// before the y clamp. The ball is raised to huaCao's height if below it.
			if ((tempV=transform.position).y < phy_zenvano_017.instance.huaCao.position.y)
			{
				transform.position = new Vector3(transform.position.x, phy_zenvano_017.instance.huaCao.position.y, -0.0406f);
			}
			if (tempV.x > 0.2f)
			{
				transform.position = new Vector3(0.2f, transform.position.y, -0.0406f);
			}
		}
	}
	public void OnTriggerStay(Collider other)
	{
		if (other.gameObject.name == "BlackDot(Clone)")
		{
			if (phy_zenvano_017.instance.startDrop)
			{
				// OnTriggerStay fires on every physics step, so clearing startDrop first makes the
				// sound and spawn happen once per drop.
				phy_zenvano_017.instance.startDrop = false;
				// Sum of two linear terms, each 0.2 at full scale. For example, ciTieTra y = 0.487
				// and huaCao y = 0.064 give 0.2·1 + 0.2·1 = 0.4.
				audioSource.volume = 0.2f * (phy_zenvano_017.instance.ciTieTra.position.y - 0.377f) / 0.11f + 0.2f * (0.364f - phy_zenvano_017.instance.huaCao.position.y) / 0.3f;
				audioSource.Play();
				phy_zenvano_017.instance.ballRigid.useGravity = false;
				if (phy_zenvano_017.instance.zeroZero.position.y - phy_zenvano_017.instance.huaCao.position.y <= 0.3f && !phy_zenvano_017.instance.isShowFlash)
				{
					GameObject gameObject = Instantiate(blackDot);
					gameObject.SetActive(value: true);
					// Free-fall time t = √(2h/g). For h = 0.2, t ≈ 0.202 s, so the dot lands at
					// zeroZero.x + vx·0.202 on the huaCao level.
					float t = Mathf.Sqrt(2f * (phy_zenvano_017.instance.zeroZero.position.y - phy_zenvano_017.instance.huaCao.position.y) / 9.81f);
					gameObject.transform.position = new Vector3(phy_zenvano_017.instance.zeroZero.position.x + ballRigid.velocity.x * t, phy_zenvano_017.instance.huaCao.position.y, gameObject.transform.position.z);
					gameObject.transform.SetParent(DotTra);
					Lab3D.UpdatePlayerAndPlayerControl();
				}
			}
		}
	}
	public void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.name == "BallBoss")
		{
			phy_zenvano_017.instance.ballRigid.velocity = Vector3.zero;
		}
	}
	public void OnCollisionStay(Collision collision)
	{
		if (collision.gameObject.name == "BlackDot(Clone)")
		{
			phy_zenvano_017.instance.ball.position = new Vector3(phy_zenvano_017.instance.ball.position.x, phy_zenvano_017.instance.ball.position.y, -0.0406f);
			// The x velocity is kept while y and z are zeroed, so the ball slides along the dot.
			ballRigid.velocity = new Vector3(ballRigid.velocity.x, 0f, 0f);
			// Halving happens once, because isJianSu is only reset in Start.
			if (!phy_zenvano_017.instance.startDrop && !isJianSu)
			{
				ballRigid.velocity *= 0.5f;
				ballRigid.velocity = new Vector3(ballRigid.velocity.x, 0f, 0f);
				isJianSu = true;
			}
		}
	}
}
