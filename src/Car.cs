/*
 * Car has only an empty constructor and nested Cabin's five GameObject fields.
 */
using UnityEngine;

public class Car  {

    public Car()
    {

    }

	
    public class Cabin
    {
        public GameObject cabin, wheel, speedArrow, speedText, tahoArrow;
    }
	
}
