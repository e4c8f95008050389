/*
 * Widens the gaps between characters of a Text by shifting glyph vertices to the right. The text
 * is split on newlines, and Line maps each line onto the six-vertex-per-glyph stream. Within a
 * line, the nth glyph moves n times textSpacing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/TextSpacing")]
public class TextSpacing : BaseMeshEffect
{
	public float textSpacing = 1;

	public override void ModifyMesh(VertexHelper vh)
	{
		if (!IsActive() || vh.currentVertCount == 0)
		{
			return;
		}

		Text textComponent = GetComponent<Text>();
		if (textComponent == null)
		{
			Debug.LogError("Missing Text component");
			return;
		}

		List<UIVertex> verts = new List<UIVertex>();
		vh.GetUIVertexStream(verts);

		string[] lines = textComponent.text.Split(new char[] { '\n' });
		Line[] lineInfo = new Line[lines.Length];

		for (int i = 0; i < lineInfo.Length; i++)
		{
			if (i == 0)
			{
				// Every line except the last counts one extra glyph for its newline character.
				lineInfo[i] = new Line(0, lines[i].Length + 1);
			}
			else if (i > 0 && i < lineInfo.Length - 1)
			{
				lineInfo[i] = new Line(lineInfo[i - 1].EndVertexIndex + 1, lines[i].Length + 1);
			}
			else
			{
				lineInfo[i] = new Line(lineInfo[i - 1].EndVertexIndex + 1, lines[i].Length);
			}
		}

		UIVertex vt;

		for (int lineIdx = 0; lineIdx < lineInfo.Length; lineIdx++)
		{
			// Starting six past the line start leaves each line's first glyph in place.
			for (int i = lineInfo[lineIdx].StartVertexIndex + 6; i <= lineInfo[lineIdx].EndVertexIndex; i++)
			{
				if (i >= 0 && i < verts.Count)
				{
					vt = verts[i];

					vt.position += new Vector3(textSpacing * ((i - lineInfo[lineIdx].StartVertexIndex) / 6), 0, 0);
					verts[i] = vt;

					// The stream lists each quad as vertices 0,1,2,2,3,0, so slots 0–2 and 4 map
					// to quad vertices 0–2 and 3. For example, stream index 10 maps to 1*4+3 = 7.
					if (i % 6 <= 2)
					{
						vh.SetUIVertex(vt, (i / 6) * 4 + i % 6);
					}
					if (i % 6 == 4)
					{
						vh.SetUIVertex(vt, (i / 6) * 4 + (i % 6) - 1);
					}
				}
			}
		}
	}
}
