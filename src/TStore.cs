/// <summary>
/// What the T store plug-in sends as JSON: LitJson fills these fields by their keys.
/// </summary>
public static class TStore {

	public class Item {
		public string pid;
		public int count;

		public override string ToString(){
			return "[" + pid + " x" + count + "]";
		}
	}

	public class ItemUse : Item {
	}

	public class ItemAuthInfo : Item {
	}

	public class Error {
		public int code;
		public string message;

		public override string ToString(){
			return code + " " + message;
		}
	}

	public class WholeQuery {
		public Item[] items;
	}
}
