/*
 * Button handlers flip boolean flags and show the matching localized label on both the regular and
 * the VR text fields. Step methods post step messages through TiShiCtrl and record the current
 * step in buZhouNum. BuZhouErGaiWait starts a chain of DOTween delayed calls that move moveCube,
 * set rotations according to CameraMain_S.IsVR, and then refresh the spline mesh; the coroutine
 * itself finishes while those calls are still pending.
 */
using UnityEngine;
using System.Collections;
using Vectrosity;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using VPlayerData;
using Newtonsoft.Json;

public partial class phy_zenvano_026 : MonoBehaviour
{
    // Declarations the scripts use and no file held.
    public Transform huanXingQietu;
    public Transform huanXingQiuA, huanXingQiuB;
    public Transform daoTiRotateA, daoTiRotateB;
    public Transform huanXingDaoTiLineBnew, huanXingDaoTiLinezn;

    //点击导体按钮
    public void OnClickDaoTiButton ()
	{
		// The label is picked from the state before the flip, so the text changes in step with the
		// toggle.
		if (!isDaoTiOn)
		{
			daoTiText.text = Lab3D.languagesDic["029"];
			vrdaoTiText.text = Lab3D.languagesDic["029"];
		}
		else
		{
			daoTiText.text = Lab3D.languagesDic["030"];
			vrdaoTiText.text = Lab3D.languagesDic["030"];
		}
		isDaoTiOn = !isDaoTiOn;
		// After the flip, true turns daoTi to 270° on X and raises it, and false restores the zero
		// rotation and the original position.
		if (isDaoTiOn)
		{
            daoTi.localEulerAngles = new Vector3(270, 0, 0);
            daoTi.localPosition = new Vector3(0.003f, 0.2284404f, 0.0011f);
        }
        else
        {
            daoTi.localEulerAngles = new Vector3(0, 0, 0);
            daoTi.localPosition = new Vector3(0.003f, 0.0013f, 0.08f);
        }
	}
    //点击剖面图
    public void OnClickPouMianButton ()
	{
		// Same pattern as the conductor button: the label is chosen from the old flag, then the
		// flag is inverted.
		if (!isPouMianTu)
		{
			pouMianTuText.text = Lab3D.languagesDic["032"];
            vrpouMianTuText.text = Lab3D.languagesDic["032"];
		}
		else
		{
			pouMianTuText.text = Lab3D.languagesDic["031"];
            vrpouMianTuText.text = Lab3D.languagesDic["031"];
		}
		isPouMianTu = !isPouMianTu;
	}
    //点击实验图设为false
    public void ShiYiTuSetFalse()
	{
		shiYiTuDian.gameObject.SetActive(false);
		shiYiTuShuangDian.gameObject.SetActive(false);
        shiYiTuPingban.gameObject.SetActive(false);
		shiYiTuPingBanDian.gameObject.SetActive(false);
		shiYiTuBuGuiZe.gameObject.SetActive(false);
        shiYiTuPingBanJinShuHuan.gameObject.SetActive(false);
		shiYiTuHuanXing.gameObject.SetActive(false);
    }
   

	IEnumerator BuZhouErGaiWait()
	{
		// The delays nest, so the ball reset and conductor rotations run about 4.05 s after the
		// start, and the line rotations and Refresh run about 4.1 s after it.
		DOVirtual.DelayedCall(4.0f, () => 
		{
			moveCube.position = new Vector3(0, 1.5f, 0);
			if (CameraMain_S.IsVR == true)
			{
				huanXingQietu.gameObject.SetActive(true);
			}
			DOVirtual.DelayedCall(0.05f, () =>
			{
				huanXingQiuA.localEulerAngles = new Vector3(0, 0, 0);
				huanXingQiuB.localEulerAngles = new Vector3(0, 0, 0);

			});
			DOVirtual.DelayedCall(0.05f, () =>
			{
				if (CameraMain_S.IsVR == true)
				{
					daoTiRotateA.localEulerAngles = new Vector3(270, 0, 0);
					daoTiRotateB.localEulerAngles = new Vector3(270, 0, 0);
				}
				if (CameraMain_S.IsVR == false)
				{
					daoTiRotateA.localEulerAngles = new Vector3(0, 0, 0);
					daoTiRotateB.localEulerAngles = new Vector3(0, 0, 0);
				}
				DOVirtual.DelayedCall(0.05f, () =>
				{
					if (CameraMain_S.IsVR == true)
					{
						huanXingDaoTiLineBnew.localEulerAngles = new Vector3(270, 0, 0);
						huanXingDaoTiLinezn.localEulerAngles = new Vector3(270, 0, 0);
					}
					if (CameraMain_S.IsVR == false)
					{
						huanXingDaoTiLineBnew.localEulerAngles = new Vector3(0, 0, 0);
						huanXingDaoTiLinezn.localEulerAngles = new Vector3(0, 0, 0);

					}
				});
				DOVirtual.DelayedCall(0.05f, () =>
				{
					// Runs after the rotation callbacks so the spline mesh is rebuilt against the
					// updated transforms.
					huanXingQietu.gameObject.GetComponent<SplinePathMeshBuilder>().Refresh();
				});
			});
		});
		// Yields only one frame; the scheduled tween callbacks do not depend on this coroutine
		// staying alive.
		yield return null;
	}
	IEnumerator BuZhouSanGaiWait()
	{
		DOVirtual.DelayedCall(0.1f, () =>
		{
			ResetDotLock();
		});
		yield return null;
	}
	public void BuZhouYiGai()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["168"], Lab3D.languagesDic["169"]);
		// buZhouNum holds the active step, 1 to 3, set by these three methods.
		buZhouNum = 1;
	}
	public void BuZhouErGai()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["172"], Lab3D.languagesDic["173"]);
		buZhouNum = 2;
	}
	public void BuZhouSanGai()
	{
		TiShiCtrl.instance.BuZhouMess(Lab3D.languagesDic["176"], Lab3D.languagesDic["177"]);
		buZhouNum = 3;
	}
	//点击开始提示动点双击
	public void DoubleDianJiTiShi()
	{
        TiShiCtrl.instance.TiShiMess(Lab3D.languagesDic["033"], 3f);
	}
    // 重置场景
    void RestartScene()
    {
        // Reloads the scene by name, which discards all runtime state of this component.
        SceneManager.LoadScene("phy_zenvano_026");
    }

    public void OnApplicationQuit()
    {
		
    }
}
