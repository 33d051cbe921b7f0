/*
 * Deforms the mesh each frame through its 2x2x2 FFD lattice while the object has the tag 蛋撞水. The
 * x of lattice point (0,0,0) picks the phase: below 0.75 runs the first phase, below 0.95 the
 * second, and anything higher hides the mesh and resets the lattice. Only speedx moves that point,
 * so with speedx zero or negative the first phase never ends.
 */
using UnityEngine;

//四红杯中，蛋掉水壶中向上漂浮模型
public class shaobeileidandaoshui : MonoBehaviour {

	//定义一个ffd2x2控制器
	private MegaFFD2x2x2 ffd2X2X2;

	//定义x、y、z轴移动速度
	public float speedx,speedy,speedz;

	void Start () 
	{
		ffd2X2X2 = transform.GetComponent<MegaFFD2x2x2>();
	}
	
	void Update () 
	{
		if(transform.CompareTag("蛋撞水")==true)
		{
			//定义第一对前两个点的移动路线
			if(ffd2X2X2.pt[ffd2X2X2.GridIndex(0,0,0)].x<0.75f)
			{
				// The four corners with first index 0 slide along +x at speedx per second. For
				// example, with speedx 0.5 and the reset value 0, this phase lasts 1.5 s and the y
				// squeeze starts after 1.1 s.
				ffd2X2X2.pt[ffd2X2X2.GridIndex(0,0,0)].x+=speedx*Time.deltaTime;
				ffd2X2X2.pt[ffd2X2X2.GridIndex(0,0,1)].x+=speedx*Time.deltaTime;
				ffd2X2X2.pt[ffd2X2X2.GridIndex(0,1,0)].x+=speedx*Time.deltaTime;
				ffd2X2X2.pt[ffd2X2X2.GridIndex(0,1,1)].x+=speedx*Time.deltaTime;
				// Once x passes 0.55, the lattice also squeezes in y at speedy/2.5: points with
				// middle index 0 rise and those with middle index 1 fall.
				if(ffd2X2X2.pt[ffd2X2X2.GridIndex(0,0,0)].x>0.55f)
				{
					ffd2X2X2.pt[ffd2X2X2.GridIndex(0,0,0)].y+=speedy/2.5f*Time.deltaTime;
					ffd2X2X2.pt[ffd2X2X2.GridIndex(0,0,1)].y+=speedy/2.5f*Time.deltaTime;
					ffd2X2X2.pt[ffd2X2X2.GridIndex(1,0,1)].y+=speedy/2.5f*Time.deltaTime;
					ffd2X2X2.pt[ffd2X2X2.GridIndex(1,0,0)].y+=speedy/2.5f*Time.deltaTime;
					ffd2X2X2.pt[ffd2X2X2.GridIndex(0,1,0)].y-=speedy/2.5f*Time.deltaTime;
					ffd2X2X2.pt[ffd2X2X2.GridIndex(0,1,1)].y-=speedy/2.5f*Time.deltaTime;
					ffd2X2X2.pt[ffd2X2X2.GridIndex(1,1,1)].y-=speedy/2.5f*Time.deltaTime;
					ffd2X2X2.pt[ffd2X2X2.GridIndex(1,1,0)].y-=speedy/2.5f*Time.deltaTime;
				}
			}
			//定义第二对前两个点的移动路线
			else if(ffd2X2X2.pt[ffd2X2X2.GridIndex(0,0,0)].x<0.95f)
			{
				ffd2X2X2.pt[ffd2X2X2.GridIndex(0,0,0)].x+=speedx*Time.deltaTime;
				ffd2X2X2.pt[ffd2X2X2.GridIndex(0,0,1)].x+=speedx*Time.deltaTime;
				ffd2X2X2.pt[ffd2X2X2.GridIndex(0,1,0)].x+=speedx*Time.deltaTime;
				ffd2X2X2.pt[ffd2X2X2.GridIndex(0,1,1)].x+=speedx*Time.deltaTime;
				ffd2X2X2.pt[ffd2X2X2.GridIndex(0,0,0)].y+=speedy*Time.deltaTime;
				ffd2X2X2.pt[ffd2X2X2.GridIndex(0,0,1)].y+=speedy*Time.deltaTime;
				ffd2X2X2.pt[ffd2X2X2.GridIndex(1,0,1)].y+=speedy*Time.deltaTime;
				ffd2X2X2.pt[ffd2X2X2.GridIndex(1,0,0)].y+=speedy*Time.deltaTime;
				ffd2X2X2.pt[ffd2X2X2.GridIndex(0,1,0)].y-=speedy*Time.deltaTime;
				ffd2X2X2.pt[ffd2X2X2.GridIndex(0,1,1)].y-=speedy*Time.deltaTime;
				ffd2X2X2.pt[ffd2X2X2.GridIndex(1,1,1)].y-=speedy*Time.deltaTime;
				ffd2X2X2.pt[ffd2X2X2.GridIndex(1,1,0)].y-=speedy*Time.deltaTime;
				// The second phase also pulls the first-index-1 corners with last index 0 back
				// along -x, and pushes every last-index-0 corner along +z.
				ffd2X2X2.pt[ffd2X2X2.GridIndex(1,0,0)].x-=speedx*Time.deltaTime;
				ffd2X2X2.pt[ffd2X2X2.GridIndex(1,1,0)].x-=speedx*Time.deltaTime;
				ffd2X2X2.pt[ffd2X2X2.GridIndex(0,0,0)].z+=speedz*Time.deltaTime;
				ffd2X2X2.pt[ffd2X2X2.GridIndex(0,1,0)].z+=speedz*Time.deltaTime;
				ffd2X2X2.pt[ffd2X2X2.GridIndex(1,0,0)].z+=speedz*Time.deltaTime;
				ffd2X2X2.pt[ffd2X2X2.GridIndex(1,1,0)].z+=speedz*Time.deltaTime;
			}
			//定义再次出现时的状态
			else
			{
				// Writing each corner to 0 or 2 on each axis restores the lattice box. Because
				// (0,0,0).x is now 0 and the tag is kept, the next frame starts the first phase
				// again with the mesh hidden.
				gameObject.GetComponent<MeshRenderer>().enabled=false;
				ffd2X2X2.pt[ffd2X2X2.GridIndex(0,0,0)] = new Vector3 ( 0, 0, 0 );
				ffd2X2X2.pt[ffd2X2X2.GridIndex(0,0,1)] = new Vector3 ( 0, 0, 2 );
				ffd2X2X2.pt[ffd2X2X2.GridIndex(0,1,0)] = new Vector3 ( 0, 2, 0 );
				ffd2X2X2.pt[ffd2X2X2.GridIndex(0,1,1)] = new Vector3 ( 0, 2, 2 );
				ffd2X2X2.pt[ffd2X2X2.GridIndex(1,0,0)] = new Vector3 ( 2, 0, 0 );
				ffd2X2X2.pt[ffd2X2X2.GridIndex(1,0,1)] = new Vector3 ( 2, 0, 2 );
				ffd2X2X2.pt[ffd2X2X2.GridIndex(1,1,0)] = new Vector3 ( 2, 2, 0 );
				ffd2X2X2.pt[ffd2X2X2.GridIndex(1,1,1)] = new Vector3 ( 2, 2, 2 );
				transform.tag = "蛋撞水";
			}
		}
	}
}
