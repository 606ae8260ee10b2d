/*
 * Holds one store item's name, store id, price text and integer value in serialized private
 * fields, so Unity can save them, behind plain get and set properties that the constructor fills.
 */
using UnityEngine;

[System.Serializable]
public class DHSKU {

	[SerializeField] private string _name;
	[SerializeField] private string _storeid;
	[SerializeField] private string _price;
	[SerializeField] private int _value;

	public DHSKU(string name, string storeid, string price, int value){
		Name = name;
		StoreID = storeid;
		Price = price;
		Value = value;
	}

	public string Name{
		get { return _name;}
		set { _name = value;}
	}
	public string StoreID{
		get { return _storeid;}
		set { _storeid = value;}
	}
	public string Price{
		get { return _price;}
		set { _price = value;}
	}
	public int Value{
		get { return _value;}
		set { _value = value;}
	}
}
