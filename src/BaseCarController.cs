/*
 * Holds the player car's driving stats and its per-run behaviour counters. initPlayerCar reads the
 * selected car, finds the CarManager on GameManager, sets a starting forward speed of 20, builds
 * fresh Item and CarItem objects and picks per-car max speed, acceleration, handling and brake
 * steps as multiples of the constants below. It then zeroes the counters. CarController overrides
 * it and calls it first, and calls the base version again when the car is reset, so every reset
 * restarts stats and counters.
 */
using UnityEngine;

public class BaseCarController : MonoBehaviour
{
    /// <summary>
    /// Base units that per-car stats scale. For example, CORVETTE_XV2 brakes 0.1 × 3 = 0.3 per
    /// step, and HUMMER steers 0.002 × 3 = 0.006.
    /// </summary>
    public const float SPEED_MOD = 100f;
    public const float ACCELERATION_MOD = 1f;
    public const float HANDLING_MOD = 0.002f;
    public const float BRAKE_MOD = 0.1f;
    public const float NITRO_MOD = 0.5f;

    protected BaseCar.CAR_NAME carName;

    public CarManager carManager;

    // moving vector
    public float maxSpeed;
    /// <summary>
    /// Only the z component is used as forward speed in this code. handlingVector is the one stat
    /// along x.
    /// </summary>
    public Vector3 movingVector;
    public Vector3 accelerationVector;
    public Vector3 handlingVector;
    public Vector3 brakeVector;
    public Vector3 nitroVector;
    protected bool isDamaged;

    /// <summary>
    /// Both are replaced with new instances on every initPlayerCar call, so any item or nitro,
    /// brake or whistle state is dropped.
    /// </summary>
    public Item item;
    public CarItem carItem;

    // count player behavior
    public int usedWhistle;
    /// <summary>
    /// Accumulated during a run and added to the stored profile by CarController.saveProfile.
    /// </summary>
    public int usedBrake;
    public float notBrakeDistance;
    public float nitroDuration;
    public float maxSpeedTime;
    public float playDuration;
    public int coinEarn;
    public int magnetEarn;

    /// <summary>
    /// Must run before the car's physics callbacks, because carItem, item and the stat vectors are
    /// read there every step.
    /// </summary>
    public virtual void initPlayerCar()
    {
        carName = GameData.selectedCar;
        carManager = (CarManager)GameObject.Find("GameManager").GetComponent("CarManager");
        // Every car starts at forward speed 20, whatever its max speed.
        movingVector = new Vector3(0, 0, 20);
        isDamaged = false;
        item = new Item();
        carItem = new CarItem();

        // The nitro step is the same 0.5 per physics step for all cars.
        nitroVector = new Vector3(0, 0, NITRO_MOD);

        switch (carName)
        {
            case BaseCar.CAR_NAME.FERRARI_F431:
                maxSpeed = BaseCarController.SPEED_MOD;
                accelerationVector = new Vector3(0, 0, BaseCarController.ACCELERATION_MOD);
                handlingVector = new Vector3(BaseCarController.HANDLING_MOD, 0, 0);
                brakeVector = new Vector3(0, 0, BaseCarController.BRAKE_MOD);
                break;
            case BaseCar.CAR_NAME.CAR_NEW:
                maxSpeed = BaseCarController.SPEED_MOD;
                accelerationVector = new Vector3(0, 0, BaseCarController.ACCELERATION_MOD*2);
                handlingVector = new Vector3(BaseCarController.HANDLING_MOD, 0, 0);
                brakeVector = new Vector3(0, 0, BaseCarController.BRAKE_MOD);
                break;
            case BaseCar.CAR_NAME.FERRARI_PININFARINA_ROSSO:
                // The literal 2 equals ACCELERATION_MOD × 2 while the constant stays 1.
                maxSpeed = 200f;
                accelerationVector = new Vector3(0, 0, 2);
                handlingVector = new Vector3(HANDLING_MOD, 0, 0);
                brakeVector = new Vector3(0, 0, BRAKE_MOD * 2);
                break;
            case BaseCar.CAR_NAME.BUGATTI_VEYRON:
                maxSpeed = 200f;
                accelerationVector = new Vector3(0, 0, BaseCarController.ACCELERATION_MOD * 3);
                handlingVector = new Vector3(HANDLING_MOD*2, 0, 0);
                brakeVector = new Vector3(0, 0, BRAKE_MOD * 2);
                break;
            case BaseCar.CAR_NAME.CORVETTE_XV2:
                maxSpeed = 300f;
                accelerationVector = new Vector3(0, 0, BaseCarController.ACCELERATION_MOD * 2);
                handlingVector = new Vector3(BaseCarController.HANDLING_MOD, 0, 0);
                brakeVector = new Vector3(0, 0, BaseCarController.BRAKE_MOD * 3);
                break;
            case BaseCar.CAR_NAME.HUMMER:
                maxSpeed = 300f;
                accelerationVector = new Vector3(0, 0, BaseCarController.ACCELERATION_MOD * 3);
                handlingVector = new Vector3(HANDLING_MOD*3, 0, 0);
                brakeVector = new Vector3(0, 0, BRAKE_MOD * 2);
                break;
            // Covers every car without its own case. The FERRARI_F431 case above yields exactly
            // these values.
            default:
                maxSpeed = BaseCarController.SPEED_MOD;
                accelerationVector = new Vector3(0, 0, BaseCarController.ACCELERATION_MOD);
                handlingVector = new Vector3(BaseCarController.HANDLING_MOD, 0, 0);
                brakeVector = new Vector3(0, 0, BaseCarController.BRAKE_MOD);
                break;
        }

        // initial to count play behavior
        usedWhistle = 0;
        // Zeroed here, so a reset through initPlayerCar starts counting from scratch.
        usedBrake = 0;
        notBrakeDistance = 0;
        nitroDuration = 0;
        maxSpeedTime = 0;
        playDuration = 0;
        coinEarn = 0;
        magnetEarn = 0;
    }
}
