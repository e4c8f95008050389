/*
 * Recolors every vertex of a Text's UI mesh with a vertical gradient from bottomColor to topColor
 * that passes through their half-way color. ModifyMesh copies the vertices, finds the highest and
 * lowest y, maps each vertex's height into 0..1 and asks CenterColor for its color.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/Gradient")]
[RequireComponent(typeof(Text))]
public class Gradient : BaseMeshEffect
{
	public Color32 topColor = Color.white;
	public Color32 bottomColor = Color.black;
	[Range(0, 1)]
	public float center = 0.5f;

	public override void ModifyMesh(VertexHelper vh)
	{
		if (!IsActive())
		{
			return;
		}

		int count = vh.currentVertCount;
		if (count == 0)
			return;

		List<UIVertex> vertexList = new List<UIVertex>();
		for (int i = 0; i < count; i++)
		{
			UIVertex uiVertex = new UIVertex();
			vh.PopulateUIVertex(ref uiVertex, i);
			vertexList.Add(uiVertex);
		}
		float top = vertexList[0].position.y;
		float bottom = vertexList[0].position.y;
		for (int i = 1; i < count; i++)
		{
			float y = vertexList[i].position.y;
			if (y > top)
			{
				top = y;
			}
			else if (y < bottom)
			{
				bottom = y;
			}
		}
		float uiElementHeight = top - bottom;

		for (int i = 0; i < count; i++)
		{
			UIVertex uiVertex = vertexList[i];
			// Height fraction example: with bottom -20 and top 20, a vertex at y 0 gets 0.5.
			uiVertex.color = CenterColor(bottomColor, topColor, (uiVertex.position.y - bottom) / uiElementHeight);
			vh.SetUIVertex(uiVertex, i);
		}
	}

	Color32 CenterColor(Color32 bc, Color32 tc, float time)
	{
		Color32 cc = Color32.Lerp(bottomColor, topColor, 0.5f);
		if (center == 0.0f)
			return Color32.Lerp(cc, tc, time);
		if (center == 1.0f)
			return Color32.Lerp(bc, cc, time);

		// The range is split at center. Below it, the color blends from bottomColor to the
		// half-way color; above it, from that color to topColor. Example: with center 0.25, a time
		// of 0.5 gives (0.5 - 0.25) / 0.75 = 0.33 of the upper blend.
		Color32 c = tc;
		if (time < center)
		{
			c = Color32.Lerp(bottomColor, cc, time / center);
		}
		else
		{
			c = Color32.Lerp(cc, topColor, (time - center) / (1.0f - center));
		}
		return c;
	}
}
