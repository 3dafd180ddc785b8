/// <summary>
/// Name and integer id of one entry in a swipe list.
/// </summary>
public class SwipeItem {
	private int oid;
	private string name;
	public string Name {
		get {
			return this.name;
		}
		set {
			this.name = value;
		}
	}
	public int Oid {
		get {
			return this.oid;
		}
		set {
			this.oid = value;
		}
	}
}
