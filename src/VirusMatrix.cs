/// <summary>
/// Virus levels of the 7 by 12 field; every cell starts at level 1.
/// </summary>
public class VirusMatrix {

	public static VirusMatrix Instance = new VirusMatrix();

	private int[,] _matrix = new int[7,12];

	public VirusMatrix()
	{
		for (int i = 0; i < 7; i++)
			for (int j = 0; j < 12; j++)
				_matrix[i,j] = 1;
	}

	public int GetElement(int _i, int _j)
	{
		return _matrix[_i,_j];
	}

	/// <summary>
	/// Lowers one cell by one, not below 0.
	/// </summary>
	public void VirusLevelDown(int _i, int _j)
	{
		if (_matrix[_i,_j] > 0)
			_matrix[_i,_j]--;
	}
}
