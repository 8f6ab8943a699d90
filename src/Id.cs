public class Id {
	
	public static string Pack1	= "pack1";
	public static string Pack2	= "pack2";
	public static string Pack3	= "pack3";
}
