/*
 * Keeps a ring buffer of skid sections and renders them as one mesh on this object. AddSkidMark
 * stores a section in slot numMarks modulo maxMarks and returns a running index; callers chain a
 * trail by passing back the index they got last, or -1 to start a new one. LateUpdate rebuilds the
 * mesh only after a mark was added, drawing a quad from each section to its predecessor and fading
 * older quads out.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
[Serializable]
public class Skidmarks : MonoBehaviour
{
	public int maxMarks;

	public float groundOffset;

	public float minDistance;

	private int indexShift;

	/// <summary>
	/// Count of every mark ever added; it does not wrap, so with maxMarks 1024 the mark given index
	/// 1029 is stored in slot 5.
	/// </summary>
	private int numMarks;

	private markSection[] skidmarks;

	private bool updated;

	public Skidmarks()
	{
		maxMarks = 1024;
		groundOffset = 0.02f;
		minDistance = 0.1f;
	}

	public virtual void Awake()
	{
		skidmarks = new markSection[maxMarks];
		for (int i = 0; i < maxMarks; i++)
		{
			skidmarks[i] = new markSection();
		}
		MeshFilter meshFilter = (MeshFilter)GetComponent(typeof(MeshFilter));
		if (meshFilter.mesh == null)
		{
			meshFilter.mesh = new Mesh();
		}
	}

	public virtual int AddSkidMark(Vector3 pos, Vector3 normal, float intensity, float width, int lastIndex)
	{
		int markIndex;
		// Intensity above 1 is capped at 1; a negative intensity stores nothing and returns -1,
		// which a caller can pass as lastIndex to begin a new trail.
		if (intensity > 1)
		{
			intensity = 1f;
		}
		if (intensity < 0)
		{
			markIndex = -1;
		}
		else
		{
			markSection markSection = skidmarks[numMarks % maxMarks];
			markSection.pos = pos + normal * groundOffset;
			markSection.normal = normal;
			markSection.intensity = intensity;
			markSection.lastIndex = lastIndex;
			if (lastIndex != -1)
			{
				markSection markSection2 = skidmarks[lastIndex % maxMarks];
				Vector3 direction = markSection.pos - markSection2.pos;
				// Crossing the travel direction with the surface normal gives the sideways axis;
				// the edges sit half the width to each side, so a width of 0.4 puts each edge 0.2
				// from the centre.
				Vector3 normalized = Vector3.Cross(direction, normal).normalized;
				markSection.posl = markSection.pos + normalized * width * 0.5f;
				markSection.posr = markSection.pos - normalized * width * 0.5f;
				markSection.tangent = new Vector4(normalized.x, normalized.y, normalized.z, 1);
				// The first section of a trail had no direction of its own, so it takes this
				// section's tangent and edge points.
				if (markSection2.lastIndex == -1)
				{
					markSection2.tangent = markSection.tangent;
					markSection2.posl = markSection.pos + normalized * width * 0.5f;
					markSection2.posr = markSection.pos - normalized * width * 0.5f;
				}
			}
			numMarks++;
			updated = true;
			markIndex = numMarks - 1;
		}
		return markIndex;
	}

	public virtual void LateUpdate()
	{
		if (!updated)
		{
			return;
		}
		updated = false;
		MeshFilter meshFilter = (MeshFilter)GetComponent(typeof(MeshFilter));
		Mesh mesh = meshFilter.mesh;
		mesh.Clear();
		int num = 0;
		// A first pass only counts the drawable sections so the arrays can be sized exactly. A
		// section counts when it has a predecessor whose index is above numMarks - maxMarks; with
		// numMarks 2000 and maxMarks 1024, only predecessors from 977 up are drawn.
		for (int i = 0; i < numMarks && i < maxMarks; i++)
		{
			if (skidmarks[i].lastIndex != -1 && skidmarks[i].lastIndex > numMarks - maxMarks)
			{
				num++;
			}
		}
		Vector3[] array = new Vector3[num * 4];
		Vector3[] array2 = new Vector3[num * 4];
		Vector4[] array3 = new Vector4[num * 4];
		Color[] array4 = new Color[num * 4];
		Vector2[] array5 = new Vector2[num * 4];
		int[] array6 = new int[num * 6];
		num = 0;
		int num3 = 0;
		while (num3 < numMarks && num3 < maxMarks)
		{
			if (skidmarks[num3].lastIndex != -1 && skidmarks[num3].lastIndex > numMarks - maxMarks)
			{
				markSection markSection = skidmarks[num3];
				markSection markSection2 = skidmarks[markSection.lastIndex % maxMarks];
				array[num * 4 + 0] = markSection2.posl;
				array[num * 4 + 1] = markSection2.posr;
				array[num * 4 + 2] = markSection.posl;
				array[num * 4 + 3] = markSection.posr;
				array2[num * 4 + 0] = markSection2.normal;
				array2[num * 4 + 1] = markSection2.normal;
				array2[num * 4 + 2] = markSection.normal;
				array2[num * 4 + 3] = markSection.normal;
				array3[num * 4 + 0] = markSection2.tangent;
				array3[num * 4 + 1] = markSection2.tangent;
				array3[num * 4 + 2] = markSection.tangent;
				array3[num * 4 + 3] = markSection.tangent;
				// Fades by predecessor age: with numMarks 2048 and maxMarks 1024, index 1024 maps
				// to 0 and 1536 (integer half) maps to 1, so 1280 gives 0.5. Newer indices stay at
				// 1 because InverseLerp clamps.
				float t = Mathf.InverseLerp(numMarks - maxMarks, numMarks - maxMarks / 2, markSection.lastIndex);
				array4[num * 4 + 0] = new Color(0, 0, 0, markSection2.intensity * t);
				array4[num * 4 + 1] = new Color(0, 0, 0, markSection2.intensity * t);
				array4[num * 4 + 2] = new Color(0, 0, 0, markSection.intensity * t);
				array4[num * 4 + 3] = new Color(0, 0, 0, markSection.intensity * t);
				array5[num * 4 + 0] = new Vector2(0, 0);
				array5[num * 4 + 1] = new Vector2(1, 0);
				array5[num * 4 + 2] = new Vector2(0, 1);
				array5[num * 4 + 3] = new Vector2(1, 1);
				// The triangles (0,2,1) and (2,3,1) cover the quad; the index slots are written
				// out of order to produce that winding.
				array6[num * 6 + 0] = num * 4 + 0;
				array6[num * 6 + 2] = num * 4 + 1;
				array6[num * 6 + 1] = num * 4 + 2;
				array6[num * 6 + 3] = num * 4 + 2;
				array6[num * 6 + 5] = num * 4 + 1;
				array6[num * 6 + 4] = num * 4 + 3;
				num++;
			}
			num3++;
		}
		mesh.vertices = array;
		mesh.normals = array2;
		mesh.tangents = array3;
		mesh.triangles = array6;
		mesh.colors = array4;
		mesh.uv = array5;
	}

	public virtual void Main()
	{
	}
}
