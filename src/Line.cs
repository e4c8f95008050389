/// <summary>
/// Locates one text line in a vertex stream of six vertices per character; length 3 starting at 12
/// ends at 29.
/// </summary>
public class Line
{
	private int startVertexIndex;

	private int endVertexIndex;

	private int vertexCount;

	public Line(int startVertexIndex, int length)
	{
		this.startVertexIndex = startVertexIndex;
		endVertexIndex = length * 6 - 1 + startVertexIndex;
		vertexCount = length * 6;
	}

	public int StartVertexIndex => startVertexIndex;

	public int EndVertexIndex => endVertexIndex;

	public int VertexCount => vertexCount;
}
