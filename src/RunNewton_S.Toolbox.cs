/*
 * Builds the lab's list of button descriptors from a fixed table of prefab names. LoadNewtonQJX
 * empties Lab3D.labQJX.buttons, then calls one of two add helpers per entry. Each helper builds
 * the button prefab path, resolves the object prefab name, gets a defaulted descriptor from
 * InstanceDefaultQJXButton, sets its type and sub-panel, and appends it. The list order therefore
 * follows the order of calls in LoadNewtonQJX.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class RunNewton_S : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void LoadNewtonQJX(){
        // Clearing first means a second call rebuilds the list rather than appending a duplicate
        // set of buttons.
        Lab3D.labQJX.buttons.Clear();

        // Each call takes the button prefab name, the object prefab name and the sub-panel key,
        // plus an optional type. The type defaults to 1 when it is left out. Several entries share
        // one object prefab, as the next call does with this one.
        AddDefaultElectricsQJXBtn("GenericMotor_HandleIsStraight_C145_P6_2BD1AAB9_QJX_Spec", "Genetic Motor soldier_QJX",
                        "Torque_QJX");
        AddDefaultElectricsQJXBtn("GenericMotor_HandleIsStraight_C145_P57_77E91219_QJX_Spec", "Genetic Motor soldier_QJX",
                        "Torque_QJX");
        AddDefaultElectricsQJXBtn("StanleyBoneSawBatteriesOn_QJX", "StanleyBoneSawBatteriesOn_QJX_Default_Spec", "Torque_QJX");
        // Passing -1 overrides the default type of 1 on the stored descriptor. The value is stored
        // as given and is not interpreted here.
        AddDefaultElectricsQJXBtn("BeachBalloonPurple_C161_P1_E4926779_QJX", "BeachBalloonPurple_C161_P1_E4926779_QJX_Spec",
                        "Torque_QJX", -1);
        AddDefaultElectricsQJXBtn("CraftSeraphimJetski_Ca32_P1_280F1F2D_QJX", "CraftSeraphimJetski_Ca32_P1_280F1F2D_QJX",
                        "Torque_QJX",-1);
        AddDefaultElectricsQJXBtn("OldTurretAccuracyMachine_2FBC9DBB_C37_P1_QJX", "generic_low_pole-mid-low_03_Prefab_Spec",
                        "Torque_QJX", -1);
        AddDefaultElectricsQJXBtn("MeltdownprogressdetectorV2_C211_P2_B0E1FF09_QJX", "MeltdownprogressdetectorV2c211_Default_Spec",
                        "Torque_QJX");
        AddDefaultElectricsQJXBtn("BeachBall_C159_P1_3B26EEA3_QJX", "BeachBall_C159_P1_3B26EEA3_QJX_Spec",
                        "Torque_QJX");
        AddDefaultElectricsQJXBtn("SandCastle_C163_P1_B3E73C54_QJX", "SandCastle_C163_P1_B3E73C54",
                        "Torque_QJX", -1);
        AddDefaultElectricsQJXBtn("BeachBalloonWhite_C162_P1_7457FB87_QJX", "BeachBalloonWhite_C162_P1_7457FB87_QJX_Spec",
                        "Torque_QJX");
        AddDefaultElectricsQJXBtn("CraftTypeElemental_HelicopterLoweredV1_C192_P3_075F1525_QJX",
                        "CraftTypeElemental_HelicopterLoweredV1_C192_P3_075F1525_QJX_Default_Spec",
                        "Torque_QJX");
        AddDefaultElectricsQJXBtn("guard_basic_PaintBLUE_72B4EBEC_C149_P3_E6B12C8D_QJX", "guard_blue_QJX", "Torque_QJX");
        AddDefaultElectricsQJXBtn("TimeMonitorA_C214_P1_1DE8B99B_QJX", "TimeMonitorA_C214_P1_1DE8B99B_QJX_Spec", "Torque_QJX", -1);
        AddDefaultElectricsQJXBtn("CargoSolidA_C75_P1_D9760AA6_QJX", "CargoSolidA_C75_P1_D9760AA6_QJX_Spec",
                        "Torque_QJX");
        AddDefaultElectricsQJXBtn("ButcherTrack_C203_P1_02C2FB70_QJX", "ButcherTrack_C203_P1_02C2FB70_QJX_Spec",
                        "Torque_QJX", -1);
        AddDefaultElectricsQJXBtn("MusicAlbumGarbagecansTape_C222_P1_A5022A16_QJX", "MusicAlbumGarbagecansTape_C222_P1_A5022A16_QJX_Spec",
                        "Torque_QJX");
        AddDefaultElectricsQJXBtn("GeneralsDeclineVod_C210_P1_67D39C76_QJX", "GeneralsDeclineVod_C210_P1_67D39C76_QJX_Spec",
                        "Torque_QJX");
        AddDefaultElectricsQJXBtn("MusicAlbumBnwSpin_C214_P1_B3199550_QJX", "MusicAlbumBnwSpin_C214_P1_B3199550_QJX_Spec",
                        "Torque_QJX", -1);
        AddDefaultElectricsQJXBtn("Elevator_Switch_QJX", "Elevator_Switch_QJX", "Torque_QJX");
        AddDefaultElectricsQJXBtn("RoundMoneyPileColored7_QJX", "RoundMoneyPileColored7_QJX_Spec", "Torque_QJX", -1);
        AddDefaultElectricsQJXBtn("ElConquistad17_C16_P1_6D588119_QJX", "ElConquistad17_C16_P1_6D588119_QJX_Spec",
            "Torque_QJX", -1);
        AddDefaultElectricsQJXBtn("MicrowaveMuseumModular_A_C126_P1_6B4F65C4_QJX", "MicrowaveMuseumModular_A_C126_P1_6B4F65C4_QJX_Spec",
                        "Torque_QJX");
        AddDefaultElectricsQJXBtn("TurretSiemensStanding_C6_P1_D1718F42_QJX", "TurretSiemensStanding_C6_P1_D1718F42_QJX_Spec",
                        "Torque_QJX", -1);
        AddDefaultElectricsQJXBtn("Sci3ProjLarge_C4_P5_AF11AFC2_QJX", "Sci3ProjLarge_C4_P5_AF11AFC2_QJX_Spec",
                        "Torque_QJX");
        AddDefaultElectricsQJXBtn("Generator_0_0_1_E6959803_QJX", "GeneratorA_Spec",
                        "Torque_QJX", -1);
        AddDefaultElectricsQJXBtn("ChainAnchor_3DD3234C_QJX", "ChainAnchor_3DD3234C_QJX_Default_Spec", "Torque_QJX");
        AddDefaultElectricsQJXBtn("CraftCarolJeep_E9_P3_E1DBFE53_QJX", "CraftCarolJeep_E9_P3_E1DBFE53_QJX_Spec", "Torque_QJX");
        AddDefaultElectricsQJXBtn("BatteryMobile_C44_P1_05FFF154_QJX", "BatteryMobile_C44_P1_05FFF154_QJX_Spec",
                        "Torque_QJX");

        // These entries use the common-UI helper, so their object prefab names are stored as
        // written, without the objects resource folder prepended. They all use the "Key_QJX"
        // sub-panel instead of "Torque_QJX".
        AddDefaultCommonUIQJXBtn("SlaveShackle_Plastic_C370_P1_DE6D7FDE_QJX", "Slave Shackle_QJX_Target",
                     "Key_QJX");
        AddDefaultCommonUIQJXBtn("SlaveShackle_QJX", "Slave Shackle_QJX", "Key_QJX");
        AddDefaultCommonUIQJXBtn("islandPriceTag_QJX", "Price Label_Island_QJX", "Key_QJX", -1);
        AddDefaultCommonUIQJXBtn("PinnedMoney_QJX", "Unavailable Item_QJX_Object", "Key_QJX");
        AddDefaultCommonUIQJXBtn("FoodRice_QJX", "FoodRice_QJX", "Key_QJX", -1);
        AddDefaultCommonUIQJXBtn("PorquetPasteUnopened_QJX", "PorquetPasteUnopened_QJX_Target", "Key_QJX", -1);
        AddDefaultCommonUIQJXBtn("RawieWriterv2c209QJX", "Rawie tape recorder_QJX", "Key_QJX");
        AddDefaultCommonUIQJXBtn("MaquetteB_QJX", "MaquetteB_QJX_Target", "Key_QJX");
        AddDefaultCommonUIQJXBtn("Bench_QJX", "Bench_QJX_Default", "Key_QJX", -1);
        AddDefaultCommonUIQJXBtn("PumpBlue_QJX", "PumpBlue_QJX_Target", "Key_QJX", -1);

    } // LoadNewtonQJX()

    /// <summary>
    /// Appends one descriptor whose object prefab lives under Lab3D.ResPath_NewtonObjects. For
    /// example, "GeneratorA_Spec" is stored as ResPath_NewtonObjects + "/GeneratorA_Spec".
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AddDefaultElectricsQJXBtn(string btnPrefabName, string gmeObjPrefabName, string subQJX,int iType = 1) {
        string btnPrefab = btnPrefabName;
        // The button path combines the buttons folder with the bare prefab name. The bare name is
        // still passed separately, so the descriptor can hold both forms.
        string btnPath = Lab3D.ResPath_NewtonButtons +"/"+ btnPrefab;
        string gmeObjPrefab = Lab3D.ResPath_NewtonObjects +"/"+ gmeObjPrefabName;
        LabQJX.QJXButton qjxButton = InstanceDefaultQJXButton(btnPath, btnPrefab, gmeObjPrefab);
        // This assignment replaces the type of 1 set inside InstanceDefaultQJXButton. It must stay
        // after that call or the caller's type would be lost.
        qjxButton.type = iType;
        qjxButton.subPanelQJX = subQJX;
        Lab3D.labQJX.buttons.Add(qjxButton);
    }

    /// <summary>
    /// Identical to the electrics helper except that the object prefab name gets no folder prefix.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AddDefaultCommonUIQJXBtn(string btnPrefabName, string gmeObjPrefabName, string subQJX, int iType = 1) {
        string btnPrefab = btnPrefabName;
        string btnPath = Lab3D.ResPath_NewtonButtons + "/" + btnPrefab;
        // The name is kept exactly as the caller passed it, spaces and all, for example "Slave
        // Shackle_QJX".
        string gmeObjPrefab = gmeObjPrefabName;
        LabQJX.QJXButton qjxButton = InstanceDefaultQJXButton(btnPath, btnPrefab, gmeObjPrefab);
        qjxButton.type = iType;
        qjxButton.subPanelQJX = subQJX;
        Lab3D.labQJX.buttons.Add(qjxButton);
    }

    /// <summary>
    /// Creates a descriptor with fixed starting values and does not add it to any list; the callers
    /// do that.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private LabQJX.QJXButton InstanceDefaultQJXButton(string btnPrefab, string btnName, string gmeObjPrefab) {
        LabQJX.QJXButton qjxButton = new LabQJX.QJXButton();
        // The parameter names are crossed with the fields they fill. The full path arrives as
        // btnPrefab and goes into prefabBtnName, while the bare name arrives as btnName and goes
        // into gmeObjBtnName.
        qjxButton.gmeObjBtnName = btnName;
        qjxButton.prefabBtnName = btnPrefab;
        qjxButton.gmeObjPrefabName = gmeObjPrefab;
        // Every descriptor starts with isCreating false and its own new TranslateControl, so no
        // two buttons share one control object.
        qjxButton.isCreating = false;
        qjxButton.translateControl = new Lab3D.TranslateControl();
        // This type is a placeholder that both add helpers overwrite right after this method
        // returns.
        qjxButton.type = 1;
        // Count and Count0 both start at 100 for every button.
        qjxButton.Count = 100;
        qjxButton.Count0 = 100;
        return qjxButton;
    } // InstanceDefaultQJXButton()
    /// <summary>
    /// Calls Application.Quit, which ends the player; it has no effect in the editor.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void hc() {
        Application.Quit();
    }
}
