/*
 * Turns six GameObjects on or off as one set. The two methods mirror each other, so an object
 * added to one must be added to the other.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public partial class _MovingObjectYH_S : _MovingObject
{

 
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetCollidersFalse()
    {
        gmeCubeLeft.SetActive(false);
        gmeCubeRight.SetActive(false);
        gmeCubeTop.SetActive(false);
        gmeCubeBottom.SetActive(false);
        gmeCubeForSelect.SetActive(false);       //카메라 상단의 초록색 add 정육면체도 찾기 기능을 자제하기 위해 비활성화

        // Deactivating this parent also hides every child object under it.
        gmeArcCubes.SetActive(false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetCollidersTrue()
    {
        gmeCubeLeft.SetActive(true);
        gmeCubeRight.SetActive(true);
        gmeCubeTop.SetActive(true);
        gmeCubeBottom.SetActive(true);
        gmeCubeForSelect.SetActive(true);

        gmeArcCubes.SetActive(true);
    }
}
