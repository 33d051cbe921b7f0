/*
 * Rebuilds the lab's toolbox button list. When device creation is allowed, it empties
 * labQJX.buttons and then makes a fixed sequence of helper calls. Each call passes three strings
 * looked up by integer key in StringTable, plus a trailing integer that is either 1 or -1. Calls
 * come in runs separated by blank lines, and every call in a run shares the same third key. The
 * first nine runs go through AddDefaultElectricsQJXBtn and the last run of eight goes through
 * AddDefaultCommonsQJXBtn. The method returns nothing; its effects come from clearing
 * labQJX.buttons and from the helper calls.
 */
using static Lab3D;
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class RunElectrics_S : MonoBehaviour
{
    /// <summary>
    /// Stops the JIT from inlining this method into its callers, so it always runs as its own call
    /// frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void LoadElectricsQJX()
    {
        // When CanCreateDevice is false, the method exits before touching anything. labQJX.buttons
        // keeps whatever it held and no helper is called.
        if (!CanCreateDevice)
        {
            return;
        }

        // This -1 is the only value other than the literal 1 passed as the last argument below.
        // Editing it here changes every call that passes direction at once, while calls written
        // with 1 are unaffected.
        int direction = -1;
        // Clearing first means a repeated call does not start from the list's earlier contents; it
        // starts empty before any helper runs.
        labQJX.buttons.Clear();

        // First run: ten calls sharing third key 18282. The first five pass 1, and of the last
        // five only one passes 1 and the rest pass direction.
        AddDefaultElectricsQJXBtn(StringTable.Get(63314), StringTable.Get(22812), StringTable.Get(18282), 1);
        AddDefaultElectricsQJXBtn(StringTable.Get(63380), StringTable.Get(29708), StringTable.Get(18282), 1);
        AddDefaultElectricsQJXBtn(StringTable.Get(63446), StringTable.Get(63512), StringTable.Get(18282), 1);
        AddDefaultElectricsQJXBtn(StringTable.Get(63570), StringTable.Get(63624), StringTable.Get(18282), 1);
        AddDefaultElectricsQJXBtn(StringTable.Get(63670), StringTable.Get(63724), StringTable.Get(18282), 1);
        // Calls passing direction differ from their neighbours only in the trailing argument. The
        // pattern of three keys stays the same, so switching a call between 1 and direction needs
        // no other change.
        AddDefaultElectricsQJXBtn(StringTable.Get(63770), StringTable.Get(29948), StringTable.Get(18282), direction);
        AddDefaultElectricsQJXBtn(StringTable.Get(63816), StringTable.Get(63864), StringTable.Get(18282), 1);
        AddDefaultElectricsQJXBtn(StringTable.Get(63904), StringTable.Get(23352), StringTable.Get(18282), direction);
        AddDefaultElectricsQJXBtn(StringTable.Get(63960), StringTable.Get(23400), StringTable.Get(18282), direction);
        AddDefaultElectricsQJXBtn(StringTable.Get(64022), StringTable.Get(64084), StringTable.Get(18282), direction);

        // Second run: nine calls sharing third key 18362, with 1 and direction mixed.
        AddDefaultElectricsQJXBtn(StringTable.Get(64138), StringTable.Get(30356), StringTable.Get(18362), 1);
        AddDefaultElectricsQJXBtn(StringTable.Get(64212), StringTable.Get(30492), StringTable.Get(18362), 1);
        AddDefaultElectricsQJXBtn(StringTable.Get(64284), StringTable.Get(30618), StringTable.Get(18362), direction);
        AddDefaultElectricsQJXBtn(StringTable.Get(64354), StringTable.Get(30748), StringTable.Get(18362), direction);
        AddDefaultElectricsQJXBtn(StringTable.Get(64424), StringTable.Get(23206), StringTable.Get(18362), direction);
        AddDefaultElectricsQJXBtn(StringTable.Get(64492), StringTable.Get(64574), StringTable.Get(18362), direction);
        AddDefaultElectricsQJXBtn(StringTable.Get(64648), StringTable.Get(62296), StringTable.Get(18362), direction);
        AddDefaultElectricsQJXBtn(StringTable.Get(64716), StringTable.Get(62356), StringTable.Get(18362), 1);
        AddDefaultElectricsQJXBtn(StringTable.Get(64782), StringTable.Get(64844), StringTable.Get(18362), direction);

        // Third run: six calls sharing third key 18334. When moving a call into another run, also
        // change its third key to match that run's shared value.
        AddDefaultElectricsQJXBtn(StringTable.Get(64898), StringTable.Get(23454), StringTable.Get(18334), 1);
        AddDefaultElectricsQJXBtn(StringTable.Get(64936), StringTable.Get(23484), StringTable.Get(18334), 1);
        AddDefaultElectricsQJXBtn(StringTable.Get(64974), StringTable.Get(23514), StringTable.Get(18334), direction);
        AddDefaultElectricsQJXBtn(StringTable.Get(65012), StringTable.Get(23544), StringTable.Get(18334), direction);
        AddDefaultElectricsQJXBtn(StringTable.Get(65050), StringTable.Get(23574), StringTable.Get(18334), 1);
        AddDefaultElectricsQJXBtn(StringTable.Get(65092), StringTable.Get(30294), StringTable.Get(18334), direction);

        // Fourth run: eight calls sharing third key 18310.
        AddDefaultElectricsQJXBtn(StringTable.Get(65132), StringTable.Get(65194), StringTable.Get(18310), direction);
        AddDefaultElectricsQJXBtn(StringTable.Get(65254), StringTable.Get(65312), StringTable.Get(18310), 1);
        AddDefaultElectricsQJXBtn(StringTable.Get(65374), StringTable.Get(65436), StringTable.Get(18310), direction);
        AddDefaultElectricsQJXBtn(StringTable.Get(65492), StringTable.Get(30052), StringTable.Get(18310), 1);
        AddDefaultElectricsQJXBtn(StringTable.Get(65534), StringTable.Get(30086), StringTable.Get(18310), 1);
        AddDefaultElectricsQJXBtn(StringTable.Get(65584), StringTable.Get(65646), StringTable.Get(18310), direction);
        AddDefaultElectricsQJXBtn(StringTable.Get(65700), StringTable.Get(30128), StringTable.Get(18310), direction);
        AddDefaultElectricsQJXBtn(StringTable.Get(65744), StringTable.Get(30198), StringTable.Get(18310), direction);

        // Fifth run: three calls sharing third key 18386, the shortest run.
        AddDefaultElectricsQJXBtn(StringTable.Get(65782), StringTable.Get(65838), StringTable.Get(18386), direction);
        AddDefaultElectricsQJXBtn(StringTable.Get(65886), StringTable.Get(30934), StringTable.Get(18386), 1);
        AddDefaultElectricsQJXBtn(StringTable.Get(65942), StringTable.Get(65998), StringTable.Get(18386), 1);

        // Sixth run: four calls sharing third key 18492. Only the last of the four passes
        // direction.
        AddDefaultElectricsQJXBtn(StringTable.Get(66046), StringTable.Get(31468), StringTable.Get(18492), 1);
        AddDefaultElectricsQJXBtn(StringTable.Get(66086), StringTable.Get(31536), StringTable.Get(18492), 1);
        AddDefaultElectricsQJXBtn(StringTable.Get(66144), StringTable.Get(66214), StringTable.Get(18492), 1);
        AddDefaultElectricsQJXBtn(StringTable.Get(66276), StringTable.Get(66344), StringTable.Get(18492), direction);

        // Seventh run: four calls sharing third key 18412. Only the first of the four passes 1.
        AddDefaultElectricsQJXBtn(StringTable.Get(66404), StringTable.Get(31034), StringTable.Get(18412), 1);
        AddDefaultElectricsQJXBtn(StringTable.Get(66450), StringTable.Get(31114), StringTable.Get(18412), direction);
        AddDefaultElectricsQJXBtn(StringTable.Get(66494), StringTable.Get(31184), StringTable.Get(18412), direction);
        AddDefaultElectricsQJXBtn(StringTable.Get(66538), StringTable.Get(31260), StringTable.Get(18412), direction);

        // Eighth run: six calls sharing third key 18454. Only the third call passes 1.
        AddDefaultElectricsQJXBtn(StringTable.Get(66580), StringTable.Get(66636), StringTable.Get(18454), direction);
        AddDefaultElectricsQJXBtn(StringTable.Get(66684), StringTable.Get(66742), StringTable.Get(18454), direction);
        AddDefaultElectricsQJXBtn(StringTable.Get(66792), StringTable.Get(31326), StringTable.Get(18454), 1);
        AddDefaultElectricsQJXBtn(StringTable.Get(66852), StringTable.Get(66916), StringTable.Get(18454), direction);
        AddDefaultElectricsQJXBtn(StringTable.Get(66972), StringTable.Get(67030), StringTable.Get(18454), direction);
        AddDefaultElectricsQJXBtn(StringTable.Get(67080), StringTable.Get(67124), StringTable.Get(18454), direction);

        // Ninth and last electrics run: nine calls sharing third key 18550.
        AddDefaultElectricsQJXBtn(StringTable.Get(67160), StringTable.Get(31434), StringTable.Get(18550), direction);
        AddDefaultElectricsQJXBtn(StringTable.Get(67202), StringTable.Get(31728), StringTable.Get(18550), 1);
        AddDefaultElectricsQJXBtn(StringTable.Get(67250), StringTable.Get(31634), StringTable.Get(18550), 1);
        AddDefaultElectricsQJXBtn(StringTable.Get(67306), StringTable.Get(67358), StringTable.Get(18550), 1);
        AddDefaultElectricsQJXBtn(StringTable.Get(67402), StringTable.Get(67458), StringTable.Get(18550), direction);
        AddDefaultElectricsQJXBtn(StringTable.Get(67506), StringTable.Get(67558), StringTable.Get(18550), direction);
        AddDefaultElectricsQJXBtn(StringTable.Get(67602), StringTable.Get(39158), StringTable.Get(18550), direction);
        AddDefaultElectricsQJXBtn(StringTable.Get(67638), StringTable.Get(39032), StringTable.Get(18550), direction);
        AddDefaultElectricsQJXBtn(StringTable.Get(67678), StringTable.Get(67706), StringTable.Get(18550), direction);

        // The final run switches to AddDefaultCommonsQJXBtn. It keeps the same argument layout:
        // three keys, then 1 or direction, with third key 18570 shared by all eight calls.
        AddDefaultCommonsQJXBtn(StringTable.Get(67744), StringTable.Get(12978), StringTable.Get(18570), 1);
        AddDefaultCommonsQJXBtn(StringTable.Get(67792), StringTable.Get(9760), StringTable.Get(18570), 1);
        AddDefaultCommonsQJXBtn(StringTable.Get(67836), StringTable.Get(10806), StringTable.Get(18570), direction);
        AddDefaultCommonsQJXBtn(StringTable.Get(67892), StringTable.Get(12190), StringTable.Get(18570), 1);
        AddDefaultCommonsQJXBtn(StringTable.Get(67944), StringTable.Get(13550), StringTable.Get(18570), direction);
        AddDefaultCommonsQJXBtn(StringTable.Get(68016), StringTable.Get(13746), StringTable.Get(18570), direction);
        AddDefaultCommonsQJXBtn(StringTable.Get(68082), StringTable.Get(68128), StringTable.Get(18570), direction);
        // This is the last call. Nothing is sorted, checked or filtered afterwards, so the line
        // order of this method is the order in which the helpers receive their arguments.
        AddDefaultCommonsQJXBtn(StringTable.Get(68238), StringTable.Get(46164), StringTable.Get(18570), 1);
    }
}
