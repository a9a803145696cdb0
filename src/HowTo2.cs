/*
 * Same one-time tutorial overlay as HowTo1, keyed on tutOver1: releasing a tap on Exit moves this
 * GUITexture off screen and saves the flag.
 */
using System;
using UnityEngine;

[Serializable]
public class HowTo2 : MonoBehaviour
{
	public GUITexture Exit;

	public int noTut;

	public virtual void Start()
	{
		noTut = PlayerPrefs.GetInt("tutOver1");
	}

	public virtual void Update()
	{
		if (noTut != 1)
		{
			if (Input.GetMouseButtonUp(0) && Exit.HitTest(Input.mousePosition))
			{
				guiTexture.transform.position = new Vector3(1000.5f, 0.5f, 0);
				PlayerPrefs.SetInt("tutOver1", 1);
			}
		}
		else
		{
			guiTexture.transform.position = new Vector3(1000.5f, 0.5f, 0);
		}
	}
}
