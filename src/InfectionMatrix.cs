using System.Collections.Generic;

/// <summary>
/// Infection values of the 7 by 12 field; 0 is a free cell.
/// </summary>
public class InfectionMatrix {

	public static InfectionMatrix Instance = new InfectionMatrix();

	private int[,] _matrix = new int[7,12];

	public int GetElement(int _i, int _j)
	{
		return _matrix[_i,_j];
	}

	public void SetElement(int _i, int _j, int _value)
	{
		_matrix[_i,_j] = _value;
	}

	/// <summary>
	/// {i, j} of a random free cell, or null when there is none.
	/// </summary>
	public int[] GetRandomFreeCell()
	{
		return GetRandomCell(true);
	}

	/// <summary>
	/// {i, j} of a random taken cell, or null when there is none.
	/// </summary>
	public int[] GetRandomUnFreeCell()
	{
		return GetRandomCell(false);
	}

	private int[] GetRandomCell(bool _free)
	{
		List<int[]> _cells = new List<int[]>();

		for (int i = 0; i < 7; i++)
			for (int j = 0; j < 12; j++)
				if ((_matrix[i,j] == 0) == _free)
					_cells.Add(new int[] {i, j});

		if (_cells.Count == 0)
			return null;

		return _cells[UnityEngine.Random.Range(0, _cells.Count)];
	}
}
