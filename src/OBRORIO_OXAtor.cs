/*
 * A plain class holding an OBRORIO_OX reference, with empty Start and Update.
 */
using UnityEngine;

public class OBRORIO_OXAtor
{

	public OBRORIO.OX.OBRORIO_OX OX;

	void Start ()
	{

	}
	
	void Update ()
	{
	
	}
}
