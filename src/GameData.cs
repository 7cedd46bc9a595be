/*
 * Static fields keep the selected car and its texture readable from any script.
 */
using UnityEngine;

public class GameData : MonoBehaviour
{
    public static BaseCar.CAR_NAME selectedCar;
    public static Texture carTexture;
}
