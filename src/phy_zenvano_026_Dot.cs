using UnityEngine;
using System.Collections;

public class phy_zenvano_026_Dot : MonoBehaviour
{
	Rigidbody rigid;
	public bool isLock;
	public bool isCountDown;
	public float speed;
	public int countDown;


    // Use this for initialization
    void Start()
    {
		isLock = false;
		rigid = gameObject.GetComponent<Rigidbody>();
		isCountDown = false;
		countDown = 0;
    }

    // Update is called once per frame
    void Update()
    {
		// Moves only while the speed slider is above zero, this dot is unlocked, and at least one
		// of the two JiaZi objects is locked; otherwise it falls to the velocity reset below.
		if(phy_zenvano_026.instance.speedSlider.value > 0 && isLock == false &&
			(phy_zenvano_026.instance.jiaZiZheng.GetComponent<phy_zenvano_026_JiaZi>().isLock == true ||
			phy_zenvano_026.instance.jiaZiFu.GetComponent<phy_zenvano_026_JiaZi>().isLock == true))
		{
			string title = phy_zenvano_026.instance.showObj.name;
			// These three titles need both JiaZi objects locked, "titleNo" and "Title10" never
			// move, and any other title needs just one.
			if(title == "Title011" || title == "Title00" || title == "Title01")
			{
				if(phy_zenvano_026.instance.jiaZiZheng.GetComponent<phy_zenvano_026_JiaZi>().isLock == true &&
					phy_zenvano_026.instance.jiaZiFu.GetComponent<phy_zenvano_026_JiaZi>().isLock == true)
				{
					Move();
				}
			}else if(title != "titleNo" && title != "Title10")
			{
				Move();
			}
		}else if(rigid.velocity != Vector3.zero)
		{
			rigid.velocity = Vector3.zero;
		}

    }

	void Move()
	{
		// VelocityChange adds a random x and z within plus or minus dotMoveSpeed every frame
		// regardless of mass, so velocity keeps accumulating.
		rigid.AddForce(new Vector3(Random.RandomRange(-phy_zenvano_026.instance.dotMoveSpeed,phy_zenvano_026.instance.dotMoveSpeed),0,Random.RandomRange(-phy_zenvano_026.instance.dotMoveSpeed,phy_zenvano_026.instance.dotMoveSpeed)),ForceMode.VelocityChange);
	}


	//小球碰到角标停止运动
	IEnumerable CountDown()
	{
		yield return new WaitForSeconds(0.5f);
		isCountDown = false;
		isLock = true;
	}

	IEnumerable SetIsLockTrue()
	{
		yield return new WaitForSeconds(0.04f);
		isLock = true;
	}

	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name == "003")
		{
			isLock = true;
		}else if(other.gameObject.name == "Body")
		{
			isCountDown = true;
		}
	}

	public void OnTriggerStay(Collider other)
	{
		if(isLock == false && other.gameObject.name == "Body")
		{
			if(isCountDown == true)
			{
				// Counts physics stay callbacks, so the dot locks after 50 of them while it stays
				// in "Body".
				countDown ++;
				if(countDown >= 50)
				{
					isLock = true;
					isCountDown = false;
				}
			}else
			{
				isLock = true;
			}
		}
	}
}
