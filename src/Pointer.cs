/*
 * Spawns coin prefabs at randomly chosen free spawn points and records in each pointer entry
 * whether it holds a coin. A coroutine keeps ActualGameObject set to the coin nearest the car.
 * When a coin is passed to DestroyER, its point is freed and one or two new coins are requested.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class Pointer : MonoBehaviour
{

	public static Pointer inst;
	[SerializeField]
	public List<pointer> ActualObjectlist;
	private string ActualPoint = "azaz";
	public GameObject ActualGameObject;
	public GameObject CoinPrefab;
	void Awake()
	{
		inst = this;
	}

	/// <summary>
	/// Checks one coin per frame, keeping it if it is closer than the current pick. A full pass
	/// over N coins takes about N + 1 frames, so the nearest coin can lag behind the car. The car
	/// transform is read once, when the coroutine starts.
	/// </summary>
	private IEnumerator CoroActualObj()
	{
		var carTransform = MainController.instance.car.transform;
		while (true)
		{
			yield return new WaitForEndOfFrame();
			var list = GetPointList();
			foreach (var element in list)
			{

				// The list is built before the per-frame waits, so a coin may be destroyed by
				// DestroyER before its turn; those entries are skipped.
				if (element == null || element.CoinObject == null)
				{
					continue;
				}
				if (ActualGameObject == null)
				{

					ActualGameObject = element.CoinObject;
				}
				if (isCloser(carTransform.position, element.CoinObject.transform.position, ActualGameObject.transform.position))
				{
					ActualGameObject = element.CoinObject;
				}
				yield return new WaitForEndOfFrame();
			}
		}
	}

	private bool isCloser(Vector3 playerPos, Vector3 coinPos, Vector3 actualCoinPos)
	{
		var distCoin = Vector3.Distance(playerPos, coinPos);
		var distActual = Vector3.Distance(playerPos, actualCoinPos);
		return distCoin < distActual;
	}

	// Use this for initialization
	void Start()
	{
		CreateCoin();
		StartCoroutine(CoroActualObj());

	}

	/// <summary>
	/// Does nothing when no point is available. Otherwise it marks the point as used and places a
	/// new coin at the point's position.
	/// </summary>
	public void CreateCoin()
	{
		var tempobj = GetrandomObject();
		if (tempobj == null)
		{
			return;
		}
		var temp = ActualObjectlist.FirstOrDefault(el => el.ActualPoints == tempobj);
		if(temp != null)
		temp.isInst = true;
		var coin = Instantiate(CoinPrefab);
		if(temp != null)
		temp.CoinObject = coin;
		coin.transform.position = tempobj.transform.position;
	}

	//here is method for geting random game object from point List
	private GameObject GetrandomObject()
	{
		List<pointer> tempList = new List<pointer>();
		foreach (var point in ActualObjectlist
			.Where(ao => ao.ActualPoints != null &&
			             ao.isInst == false))
		{
			tempList.Add(point);
		}
		// Refuses when two or fewer free points remain, so at least two points stay empty; with 5
		// points, at most 3 coins exist.
		if (tempList.Count <= 2)
		{
			return null;
		}

		return tempList.RandomElement().ActualPoints;
	}

	//here method for geting pointer list
	//with bools on
	private List<pointer> GetPointList()
	{
		List<pointer> tempList = new List<pointer>();
		foreach (var point in ActualObjectlist
			.Where(ao => ao.CoinObject != null &&
			             ao.isInst == true))
		{
			tempList.Add(point);
		}
		return tempList;
	}

	/// <summary>
	/// Objects that are not tracked coins are ignored. Random.Range(1, 3) returns 1 or 2, so half
	/// the time two coins are requested, each still bound by the free-point limit.
	/// </summary>
	public void DestroyER(GameObject target)
	{
		var temp = ActualObjectlist.FirstOrDefault(el => el.CoinObject == target);
		if (target == null || temp == null)
		{
			return;
		}
		Destroy(target);
		temp.isInst = false;
		temp.CoinObject = null;
		if (ActualGameObject == target)
		{
			ActualGameObject = null;
		}
		if (Random.Range(1, 3) == 2)
			CreateCoin();
		CreateCoin();
	}
	void Update () {
	
	}
}
/// <summary>
/// One spawn point: isInst is true while CoinObject holds the coin created there.
/// </summary>
[System.Serializable]
public class pointer{
	public GameObject ActualPoints;
	public GameObject CoinObject;
	public bool isInst = false;
}
