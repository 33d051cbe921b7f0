/*
 * Handles three buttons that each call ShouMove on the discharger or on one of the two conductors,
 * and reset charge values shared with sibling components. The charge data lives on
 * phy_zenvano_023_ExchangeDianliang on this same GameObject and on the phy_zenvano_023_Qudianqi
 * component of qudianqi, so both must be present. ExchangeDianliang.state decides whether a reset
 * clears both conductors (state 0) or only the side that was touched.
 */
using UnityEngine;
using DG.Tweening;

public class phy_zenvano_023_Button : MonoBehaviour {

    public GameObject qudianqi;//去电器
    public GameObject daotiLeft;//导体
    public GameObject daotiRight;//导体

    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// The discharger loses its charge on every click. The conductors are cleared only when
    /// isExchangeRight is set: state 0 then wipes both sides' induced and current values, while any
    /// other state wipes only the right side.
    /// </summary>
    public void OnQudianqiButtonClick()
    {
        qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().ShouMove();

        qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().current_daidian = 0;//去电完成

        //判断是否手放反
        if (qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().isExchangeRight)
        {
            //判断左手、右手
            if (GetComponent<phy_zenvano_023_ExchangeDianliang>().state == 0)
            {
                GetComponent<phy_zenvano_023_ExchangeDianliang>().ganying_left = 0;//不感应
                GetComponent<phy_zenvano_023_ExchangeDianliang>().ganying_right = 0;//不感应
                GetComponent<phy_zenvano_023_ExchangeDianliang>().current_left = 0;
                GetComponent<phy_zenvano_023_ExchangeDianliang>().current_right = 0;
            }
            else
            {
                GetComponent<phy_zenvano_023_ExchangeDianliang>().ganying_right = 0;//不感应
                GetComponent<phy_zenvano_023_ExchangeDianliang>().current_right = 0;
            }
        }

    }
    public void OnDaotiLeftButtonClick()
    {
        //判断左右手
        if (GetComponent<phy_zenvano_023_ExchangeDianliang>().state == 0)
        {
            // A positive product means the discharger and the right conductor both hold nonzero
            // charge of the same sign. With current_daidian 2 and current_right 3, the product 6
            // clears the discharger; 2 and -1 give -2, and a zero on either side gives 0, so in
            // those cases it stays charged.
            if (qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().isExchangeRight
                && qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().current_daidian * GetComponent<phy_zenvano_023_ExchangeDianliang>().current_right > 0)
            {
                qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().current_daidian = 0;//去电完成
            }

            GetComponent<phy_zenvano_023_ExchangeDianliang>().ganying_left = 0;//不感应
            GetComponent<phy_zenvano_023_ExchangeDianliang>().ganying_right = 0;//不感应
            GetComponent<phy_zenvano_023_ExchangeDianliang>().current_left = 0;
            GetComponent<phy_zenvano_023_ExchangeDianliang>().current_right = 0;
            // In state 0, touching either conductor also clears isganying. The branches for other
            // states never change it.
            GetComponent<phy_zenvano_023_ExchangeDianliang>().isganying = false;
        }
        else
        {
            GetComponent<phy_zenvano_023_ExchangeDianliang>().ganying_left = 0;//不感应
            GetComponent<phy_zenvano_023_ExchangeDianliang>().current_left = 0;
        }

        // ShouMove runs only after the values are reset, and only for the conductor that was
        // touched.
        daotiLeft.GetComponent<phy_zenvano_023_LeftDaoti>().ShouMove();
    }
    public void OnDaotiRightButtonClick()
    {
        //判断左右手
        if (GetComponent<phy_zenvano_023_ExchangeDianliang>().state == 0)
        {
            if (qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().isExchangeRight
                && qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().current_daidian * GetComponent<phy_zenvano_023_ExchangeDianliang>().current_right > 0)
            {
                qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().current_daidian = 0;//去电完成
            }

            GetComponent<phy_zenvano_023_ExchangeDianliang>().ganying_left = 0;//不感应
            GetComponent<phy_zenvano_023_ExchangeDianliang>().ganying_right = 0;//不感应
            GetComponent<phy_zenvano_023_ExchangeDianliang>().current_left = 0;
            GetComponent<phy_zenvano_023_ExchangeDianliang>().current_right = 0;
            GetComponent<phy_zenvano_023_ExchangeDianliang>().isganying = false;
        }
        else
        {
            // Unlike the left handler's branch for other states, touching the right conductor here
            // still checks the discharger and may clear it. It then resets only the right side's
            // values.
            if (qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().isExchangeRight
                && qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().current_daidian * GetComponent<phy_zenvano_023_ExchangeDianliang>().current_right > 0)
            {
                qudianqi.GetComponent<phy_zenvano_023_Qudianqi>().current_daidian = 0;//去电完成
            }

            GetComponent<phy_zenvano_023_ExchangeDianliang>().ganying_right = 0;//不感应
            GetComponent<phy_zenvano_023_ExchangeDianliang>().current_right = 0;
        }

        daotiRight.GetComponent<phy_zenvano_023_RightDaoti>().ShouMove();

    }


}
