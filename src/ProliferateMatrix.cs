/// <summary>
/// Proliferation values of the 7 by 12 field.
/// </summary>
public class ProliferateMatrix {

	public static ProliferateMatrix Instance = new ProliferateMatrix();

	private int[,] _matrix = new int[7,12];

	public void SetElement(int _i, int _j, int _value)
	{
		_matrix[_i,_j] = _value;
	}
}
