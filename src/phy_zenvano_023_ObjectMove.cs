/*
 * Keeps four scene objects from getting closer than fixed minimum gaps along x while one of them
 * is moved. Each frame it measures the gaps relative to daotiRight and marks an object as selected
 * when it is on layer 8 and the mouse state is enter. Non-selected objects are then pushed out to
 * the minimum gap. Flags stay set until no object matches, and then a coroutine clears them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class phy_zenvano_023_ObjectMove : MonoBehaviour
{
    //初始化物体
    public GameObject daotiLeft;
    public GameObject daotiRight;
    public GameObject qidianji;
    public GameObject qudianqi;

    //存储变量
    public float daotiDistance;
    public float distanceDQ;
    public float distanceDQudianqi;

    private bool isQudianqi;
    private bool isQidianji;
    private bool isRight;
    private bool isLeft;


    // Use this for initialization
    void Start()
    {
        isQudianqi = false;
        isQidianji = false;
        isLeft = false;
        isRight = false;


    }
    // Update is called once per frame
    void Update()
    {
        // A gap is positive when the second object lies at larger x. A gap at or below the minimum
        // triggers a push.
        daotiDistance = daotiRight.transform.position.x - daotiLeft.transform.position.x;
        distanceDQ = qidianji.transform.position.x - daotiRight.transform.position.x;
        distanceDQudianqi = qudianqi.transform.position.x - daotiRight.transform.position.x;

        // The first match wins, in the order right, qidianji, left, qudianqi. This block never
        // clears a flag, so several can be true at once, and the chain below decides priority.
        if (daotiRight.layer == 8 && Lab3D.mouseState == MouseFSM.MOUSE_STATE_ENTER)
        {
            isRight = true;
        }
        else if (qidianji.layer == 8 && Lab3D.mouseState == MouseFSM.MOUSE_STATE_ENTER)
        {
            isQidianji = true;
        }
        else if (daotiLeft.layer == 8 && Lab3D.mouseState == MouseFSM.MOUSE_STATE_ENTER)
        {
            isLeft = true;
        }
        else if (qudianqi.layer == 8 && Lab3D.mouseState == MouseFSM.MOUSE_STATE_ENTER)
        {
            isQudianqi = true;
        }
        else
        {
            // A new coroutine starts on every frame where nothing matches.
            StartCoroutine(IsSelectFalse());
        }

        if (isRight)
        {
            if (distanceDQ <= 0.2613f)
            {
                // For example, with daotiRight at x 1.0 and qidianji at 1.1, the gap is 0.1, which
                // is at most 0.2613, so qidianji moves to 1.2613.
                qidianji.transform.position = new Vector3(daotiRight.transform.position.x + 0.2613f, qidianji.transform.position.y, qidianji.transform.position.z);
            }
            if (daotiDistance <= 0.0343f)
            {
                daotiLeft.transform.position = new Vector3(daotiRight.transform.position.x - 0.0343f, daotiLeft.transform.position.y, daotiLeft.transform.position.z);
            }
            if (distanceDQudianqi <= 0.06608f)
            {
                qudianqi.transform.position = new Vector3(daotiRight.transform.position.x + 0.06608f, qudianqi.transform.position.y, qudianqi.transform.position.z);
            }
        }
        else if (isLeft)
        {
            if (daotiDistance <= 0.0343f)
            {
                // When the left object is held, daotiRight is pushed first. The checks after it
                // use gaps measured before daotiRight moved, so their push may come a frame later.
                daotiRight.transform.position = new Vector3(daotiLeft.transform.position.x + 0.0343f, daotiRight.transform.position.y, daotiRight.transform.position.z);
            }
            if (distanceDQ <= 0.2613f)
            {
                qidianji.transform.position = new Vector3(daotiRight.transform.position.x + 0.2613f, qidianji.transform.position.y, qidianji.transform.position.z);
            }
            if (distanceDQudianqi <= 0.06608f)
            {
                qudianqi.transform.position = new Vector3(daotiRight.transform.position.x + 0.06608f, qudianqi.transform.position.y, qudianqi.transform.position.z);
            }
        }
        else if (isQudianqi)
        {
            if (distanceDQudianqi <= 0.06608f)
            {
                // Moving qudianqi toward daotiRight drags daotiRight back to keep the 0.06608 gap.
                // The left object then follows daotiRight's new position.
                daotiRight.transform.position = new Vector3(qudianqi.transform.position.x - 0.06608f, daotiRight.transform.position.y, daotiRight.transform.position.z);
            }
            if (daotiDistance <= 0.0343f)
            {
                daotiLeft.transform.position = new Vector3(daotiRight.transform.position.x - 0.0343f, daotiLeft.transform.position.y, daotiLeft.transform.position.z);
            }
        }
        else if (isQidianji)
        {
            if (distanceDQ <= 0.2613f)
            {
                daotiRight.transform.position = new Vector3(qidianji.transform.position.x - 0.2613f, daotiRight.transform.position.y, daotiRight.transform.position.z);
            }
            if (daotiDistance <= 0.0343f)
            {
                daotiLeft.transform.position = new Vector3(daotiRight.transform.position.x - 0.0343f, daotiLeft.transform.position.y, daotiLeft.transform.position.z);
            }
        }
    }

    IEnumerator IsSelectFalse()
    {
        // The flags clear only after this frame's Update has already applied the pushes.
        yield return new WaitForEndOfFrame();
        
        isQudianqi = false;
        isQidianji = false;
        isRight = false;
        isLeft = false;     
    }
}
