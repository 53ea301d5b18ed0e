/*
 * Shows a short floating message above the hero on two text meshes, such as a find or money
 * earned. setText makes both fully opaque, waits one second, and then Update fades both by one
 * alpha unit per second. Update also moves the label to a fixed offset from the hero every frame.
 */
using UnityEngine;
using System.Collections;

public class WhatIgot : MonoBehaviour {

	public Transform heroTransform;
	private bool isFade;

	private TextMesh textMesh;
	private Animator animator;
	private MeshRenderer meshRenderer;

	public TextMesh textmesh2;
	public MeshRenderer meshRenderer2;
	
	private Color color;
	private Color color2;
	private Vector3 position;

	void Awake () {
		textMesh = GetComponent<TextMesh>();
		animator = GetComponent<Animator>();
		meshRenderer = GetComponent<MeshRenderer>();

		color = meshRenderer.material.color;
		position = transform.position;

		// The label starts invisible until the first setText.
		color.a = 0;
		meshRenderer.material.color = color;

		color2 = meshRenderer2.material.color;
		
		color2.a = 0;
		meshRenderer2.material.color = color2;
	}

	void Update () {
		if (isFade)
		{
			color.a -= Time.deltaTime;
			meshRenderer.material.color = color;

			color2.a -= Time.deltaTime;
			meshRenderer2.material.color = color2;

			// Only the first mesh's alpha ends the fade; both meshes fade at the same rate from
			// the same starting alpha.
			if (color.a <= 0)
				isFade = false;
		}

		position.x = heroTransform.position.x + 0.15f;
		position.y = heroTransform.position.y + 0.79f;
		position.z = heroTransform.position.z + 0.13f;
		transform.position = position;
	}

	public void setText(string what)
	{
		color.a = 1;
		meshRenderer.material.color = color;

		color2.a = 1;
		meshRenderer2.material.color = color2;
		
		textMesh.text = what;
		textmesh2.text = what;
		// A new text stops the fade and the older timer, so it shows for a full second.
		isFade = false;
		StopAllCoroutines();
		StartCoroutine(waitfor());
	}

	IEnumerator waitfor()
	{
		yield return new WaitForSeconds(1f);
		
		isFade = true;
	}
}
