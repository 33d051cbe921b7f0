/*
 * Blinks one UI element, or an array of them, between its normal color and a highlight color for a
 * set number of cycles, then puts the old colors back. Callers start it through the static
 * SetUIHighLight, which stores the target in static fields. Each frame, Update advances the shared
 * timer, and while a target is set, HighLight flips the colors at the blink interval. The original
 * colors are captured into static lists on each highlight step and read back by index when
 * reverting. CloseUIHighLight restores them and clears all the state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _JDUIHighLightMgr_S : MonoBehaviour{

    public enum ChangeType
    {
        relative,   //相对定色器，相对定色器需要先作用一个
        irrelative,  //绝对定色器，绝对定色器不需要先作用一个，顾名思义，是绝对颜色
    }

	public Color highLightColor;
	/// <summary>
	/// Number of highlight-then-normal cycles before the blinking stops itself.
	/// </summary>
	public int highLightCount;
	public static bool isUIHighLighting;
	/// <summary>
	/// Current target: a Selectable, a MaskableGraphic, or an object[] holding those, matched by
	/// index to the color lists.
	/// </summary>
	public static object highLightObj;
	private static int totalCount;
	private float tmpTime;
	private float frequency;
	/// <summary>
	/// True while the target shows the highlight color, so closing knows a restore is still owed.
	/// </summary>
	private static bool isHighLightColor;
	private static ColorBlock tmpCb;
	private static List<Color> tmpHighLightColorList;
	private static  List<Color> tmpNormalColorList;
	private static ChangeType tmpCt;

	static _JDUIHighLightMgr_S()
	{
		tmpNormalColorList = new List<Color>();
		tmpHighLightColorList = new List<Color>();
	}

	/// <summary>
	/// Seconds since Start, shared by all instances; SetUIHighLight ignores requests during the
	/// first 3 seconds.
	/// </summary>
	static float time;
	void Start()
	{
		time = 0;
		highLightColor =new Color(0.4f, 0.4f, 0.4f, 1f);
	}
	void Update()
	{
		time+= Time.deltaTime;
		UpdateHighLighting();
	}

	private void UpdateHighLighting()
	{
		if(isUIHighLighting)
		{
			if(highLightObj !=null)
			{
				HighLight(highLightObj ,frequency ,highLightCount ,tmpCt);
			}
			else
			{
                
				isUIHighLighting =false;
                Debug.Log("UpdateHighLighting2");
			}
		}
	}




	/// <summary>
	/// When a different target arrives, the old one is restored first. The same target keeps its
	/// counters, so repeated calls do not restart the blink.
	/// </summary>
	public static void SetUIHighLight(object obj ,ChangeType ct = ChangeType.relative)
	{
        if (time < 3f)
            return;

		//判断新传来的高亮物体是否和原来的相同，如果不同就先关闭原来的高亮
		if(highLightObj !=null)
		{
			if(!isSameHighLightObj(obj))
			{
			  CloseUIHighLight();
			}
		}

		tmpCt = ct;
		highLightObj = obj;
		isUIHighLighting =true;
	}

	/// <summary>
	/// Matches by object name, not by reference. Arrays match only when they have equal length and
	/// each pair is of the same UI kind with equal names.
	/// </summary>
	private static bool isSameHighLightObj(object obj)
	{
		if(obj is UnityEngine.UI.Selectable)
		{
			//此处默认传过来的物体时一个不带数组的单一物体
			if(highLightObj is UnityEngine.UI.Selectable)
			{
				if(((UnityEngine.UI.Selectable)obj).name == ((UnityEngine.UI.Selectable)highLightObj).name) return true;
			}

			return false;
		}
		else if(obj is UnityEngine.UI.MaskableGraphic)
		{
			if(highLightObj is UnityEngine.UI.MaskableGraphic)
			{
				if(((UnityEngine.UI.MaskableGraphic)obj).name == ((UnityEngine.UI.MaskableGraphic)highLightObj).name) return true;
			}

			return false;
		}
		else if(obj is object[])
		{
			if(highLightObj is object[])
			{
				object[] tmpObj = (object[])obj;
				object[] tmpHighLightObj = (object[])highLightObj;

				if(tmpObj.Length !=  tmpHighLightObj.Length)
				{
					return false;
				}

				for(int  i =0 ;i <tmpObj.Length; i++)
				{
					if(tmpObj[i] is UnityEngine.UI.Selectable&&tmpHighLightObj[i] is UnityEngine.UI.Selectable)
					{
						if(((UnityEngine.UI.Selectable)tmpObj[i]).name != ((UnityEngine.UI.Selectable)tmpHighLightObj[i]).name)
						{
							return false;
						}
					}
					else if(tmpObj[i] is UnityEngine.UI.MaskableGraphic && tmpHighLightObj[i] is UnityEngine.UI.MaskableGraphic)
					{
						if(((UnityEngine.UI.MaskableGraphic)tmpObj[i]).name != ((UnityEngine.UI.MaskableGraphic)tmpHighLightObj[i]).name)
						{
							return false;
						}
					}
					else
					{
						return false;
					}
				}
			}
			else
			{
				return false;
			}

			return true;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// Every 1/frequency seconds of unscaled time, this flips the color and counts one step. With
	/// count 3, the sixth step (three highlights, three restores) reaches 2*count and closes.
	/// </summary>
	private  void HighLight(object obj ,float frequency ,int count ,ChangeType ct = ChangeType.relative)
	{
		tmpTime += Time.unscaledDeltaTime;
		if( tmpTime > 1/frequency )
		{
			if( isHighLightColor )
			{
				ChangeNormalColor(obj ,ct);
			}
			else
			{
				ChangeHighLightColor(obj ,ct);
			}

			tmpTime = 0f;
			totalCount++;
		}

		/*
		 * totalCount大于等于2*count 两个count ，1个normal ，1个highLight ；
		 * 当如此 即 结束高亮。
		 */
		if( totalCount >= 2*count )
		{
			CloseUIHighLight();
		}
	}

	/// <summary>
	/// Restores colors only while the highlight is showing, then drops the target and the captured
	/// colors.
	/// </summary>
	public static void CloseUIHighLight()
	{

		if(isHighLightColor)
		{
			ChangeNormalColor(highLightObj ,tmpCt);
		}

		ReSetUIHighLight();
	}


	private static void ReSetUIHighLight()
	{
		isUIHighLighting =false;
		totalCount =0;
		highLightObj =null;
		tmpNormalColorList.Clear();
		tmpHighLightColorList.Clear();
	}

	private  void ChangeHighLightColor(object obj ,ChangeType ct = ChangeType.relative)
	{
		if(obj is object[])
		{
			object[] tmpObj = (object[])obj;
			for(int i =0 ;i <tmpObj.Length ;i++)
			{
				ChangeHighLightColorSingle(tmpObj[i] ,ct ,i);
			}
		}
		else
		{
			ChangeHighLightColorSingle(obj ,ct ,-1);
		}

        isHighLightColor =true;
	}

	private  void ChangeHighLightColorSingle(object obj ,ChangeType ct = ChangeType.relative ,int i = -1)
	{
		if(obj is UnityEngine.UI.Selectable)
		{
			Selectable tmpSelectable = (UnityEngine.UI.Selectable)obj;
			tmpCb = tmpSelectable.colors;
			// The lists grow on every highlight step, but the first entries, captured from the
			// untouched colors, stay at indices 0 to n-1, so later appends do not change what gets
			// restored.
			tmpNormalColorList.Add(tmpCb.normalColor);
			if(ct == ChangeType.relative)
			{
				tmpHighLightColorList.Add(tmpCb.highlightedColor);
				if( i == -1)
				{
					tmpCb.normalColor = tmpHighLightColorList[0];
				}
				else
				{
					tmpCb.normalColor = tmpHighLightColorList[i];
				}
			}
			else if(ct == ChangeType.irrelative)
			{
				tmpCb.normalColor = highLightColor;
			}

			// A destroyed Unity component tests false here, so its colors are not written.
			if(tmpSelectable) tmpSelectable.colors = tmpCb;
		}
		else if(obj is UnityEngine.UI.MaskableGraphic)
		{
			MaskableGraphic tmpMaskableGraphic = (UnityEngine.UI.MaskableGraphic)obj;
			tmpNormalColorList.Add(tmpMaskableGraphic.color);
			
			// Graphics ignore ChangeType and always take highLightColor.
			if(tmpMaskableGraphic) tmpMaskableGraphic.color = highLightColor;
		}
		else
		{
			Debug.Log("未知的UI类型");
            CloseUIHighLight();

            return;
		}
	}


	private static void ChangeNormalColor(object obj ,ChangeType ct = ChangeType.relative)
	{

		if(obj is object[])
		{
			object[] tmpObj = (object[])obj;
			for(int i =0 ;i <tmpObj.Length ;i++)
			{
				ChangeNormalColorSingle(tmpObj[i] ,ct ,i);
			}
		}
		else
		{
			ChangeNormalColorSingle(obj ,ct ,-1);
		}

        isHighLightColor = false;
    }

	private static void ChangeNormalColorSingle(object obj ,ChangeType ct = ChangeType.relative ,int i = -1 )
	{

		if(obj is UnityEngine.UI.Selectable)
		{
			Selectable tmpSelectable = (UnityEngine.UI.Selectable)obj;
			tmpCb = tmpSelectable.colors;

			if( i == -1)
			{
				// A single target reads entry 0, the color captured on its first highlight step.
				tmpCb.normalColor =  tmpNormalColorList[0];
			}
			else
			{
				tmpCb.normalColor = tmpNormalColorList[i];
			} 

			if(tmpSelectable) tmpSelectable.colors = tmpCb;
		}
		else if(obj is UnityEngine.UI.MaskableGraphic)
		{
			MaskableGraphic tmpMaskableGraphic = (MaskableGraphic)obj;

			if( i == -1)
			{
				tmpMaskableGraphic.color =  tmpNormalColorList[0];
			}
			else
			{
				tmpMaskableGraphic.color = tmpNormalColorList[i];
			} 	
		}
	}
}
