/*
 * Steers the player car and keeps it on the road. Each handling call reads the arrow keys in the
 * editor, or the accelerometer's x tilt on a device. It shifts the car sideways by
 * CarController.handlingVector and tilts it within a yaw window of about five degrees either way,
 * or eases it back toward its starting rotation when there is no input. It then clamps x to the
 * map edges, playing a crash sound and vibrating at most once every three seconds. The tilt axis
 * comes from the selected car when the controller is built.
 */
using UnityEngine;

public class CarRotationController
{
    /// <summary>
    /// Serves both as the accelerometer dead zone and as the 5% Slerp fraction used to return to
    /// the starting rotation.
    /// </summary>
    public const float SENTIVITY = 0.05F;
    GameObject car;
    CarController carController;
    /// <summary>
    /// Captured in the constructor, so the car must already be at its resting rotation when this
    /// controller is built.
    /// </summary>
    private Quaternion initialRotation;
    private Vector3 initialAngle;
    private Vector3 rotationVector;

    public CarRotationController(GameObject car, CarController carController){
        this.car = car;
        this.carController = carController;
        initialRotation = car.transform.rotation;
        initialAngle = car.transform.eulerAngles;
        initRotationVector();
    }

    public Quaternion InitialRotation{
        get{return initialRotation;}
    }

    /// <summary>
    /// Order matters: rotation moves the car sideways first, then checkRange pulls any overshoot
    /// back inside the edges in the same call.
    /// </summary>
    public void handling()
    {
        rotateCar();
        checkRange();
    }


    private void rotateCar()
    {           
        if (Application.isEditor)
        {
            if (Input.GetKey(KeyCode.LeftArrow))
            {
                rotateLeft();
            }
            else if (Input.GetKey(KeyCode.RightArrow))
            {
                rotateRight();
            } 
            else
            {
                //Rotate back to original position
                car.transform.rotation = Quaternion.Slerp(car.transform.rotation, initialRotation, SENTIVITY);
            }
        }
        else
        {
            // A tilt smaller than 0.05 in either direction counts as no input.
            if (Input.acceleration.x > SENTIVITY)
            {
                rotateRight();
            }
            else if (Input.acceleration.x < -SENTIVITY)
            {
                rotateLeft();
            } 
            else
            {
                //Rotate back to original position
                car.transform.rotation = Quaternion.Slerp(car.transform.rotation, initialRotation, SENTIVITY);
            }
        }
    }

    private void rotateLeft()
    {
        // The sideways shift happens even when the tilt below is clamped instead of applied.
        carController.transform.position -= carController.handlingVector;
        // Yaw is taken in the range -180 to 180. Tilting continues only while yaw is above -5.
        // Otherwise yaw is set to 355 plus the starting yaw.
        float rotationAngle = (car.transform.eulerAngles.y + 180) %360 - 180;
        // For example, yaw 350 gives (530 % 360) - 180 = -10, so the else branch resets it; yaw 2
        // gives 2, and the car keeps tilting.
        if (rotationAngle > -5)     
        {
            car.transform.Rotate(-rotationVector, Space.Self);
        }
        else
        {   
            Vector3 angle = car.transform.eulerAngles;          
            // With a starting yaw of 0, the value 355 is the same as -5 in the signed range.
            angle.y = 355+initialAngle.y;
            car.transform.eulerAngles = angle;
        }
    }

    private void rotateRight()
    {
        // For example, yaw 7 gives 187 % 360 - 180 = 7, which is not below 5, so yaw is set to 5
        // plus the starting yaw instead of rotating further.
        carController.transform.position += carController.handlingVector;
        // Yaw is taken in the range -180 to 180. Tilting continues only while yaw is below 5.
        // Otherwise yaw is set to 5 plus the starting yaw.
        if((car.transform.eulerAngles.y + 180) %360 - 180 < 5)
        {
            car.transform.Rotate(rotationVector, Space.Self);
        }
        else
        {   
            Vector3 angle = car.transform.eulerAngles;          
            angle.y = 5f+initialAngle.y;
            car.transform.eulerAngles = angle;
        }
    }

    /// <summary>
    /// Level time of the last vibration. Starting at 0 means no vibration can happen in the first
    /// three seconds of a level.
    /// </summary>
    private float lastVibrate = 0;    
    /// <summary>
    /// The crash sound plays on every call while the car is past an edge. Only the vibration is
    /// limited, to once per three seconds and only when vibration is on in settings.
    /// </summary>
    private void checkRange(){
        if(car.transform.position.x < BaseMap.LEFT_EDGE){
            Vector3 position = car.transform.position;
            position.x = BaseMap.LEFT_EDGE;
            car.transform.position = position;
            carController.game.soundController.playCrashObstacle();
            if(Time.timeSinceLevelLoad - lastVibrate > 3 && carController.game.settings.IsVibrateOn){
                Handheld.Vibrate();
                lastVibrate = Time.timeSinceLevelLoad;
            }
        }
        else if(car.transform.position.x > BaseMap.RIGHT_EDGE){
            Vector3 position = car.transform.position;
            position.x = BaseMap.RIGHT_EDGE;
            car.transform.position = position;
            carController.game.soundController.playCrashObstacle();
            if(Time.timeSinceLevelLoad - lastVibrate > 3 && carController.game.settings.IsVibrateOn){
                Handheld.Vibrate();
                lastVibrate = Time.timeSinceLevelLoad;
            }
        }
    }

    /// <summary>
    /// Most cars roll 0.1 degrees per call about local z, while CORVETTE_XV2 and
    /// ASTON_MARTIN_RAPIDE turn about local y. A car not listed leaves the vector at zero, so it
    /// does not tilt.
    /// </summary>
    private void initRotationVector() {
        switch(GameData.selectedCar){
        case BaseCar.CAR_NAME.FERRARI_F431:
            rotationVector = new Vector3(0,0,0.1F);
            break;
        case BaseCar.CAR_NAME.CAR_NEW:
            rotationVector = new Vector3(0,0,0.1F);
            break;
        case BaseCar.CAR_NAME.FERRARI_PININFARINA_ROSSO:
            rotationVector = new Vector3(0,0,0.1F);
            break;
        case BaseCar.CAR_NAME.BUGATTI_VEYRON:
            rotationVector = new Vector3(0,0,0.1F);
            break;
        case BaseCar.CAR_NAME.CORVETTE_XV2:
            rotationVector = new Vector3(0,0.1F,0);
            break;
        case BaseCar.CAR_NAME.HUMMER:
            rotationVector = new Vector3(0,0,0.1F);
            break;
        case BaseCar.CAR_NAME.ASTON_MARTIN_RAPIDE:
            rotationVector = new Vector3(0,0.1F,0);
            break;
        case BaseCar.CAR_NAME.BMW_M5:
            rotationVector = new Vector3(0,0,0.1F);
            break;
        case BaseCar.CAR_NAME.CAR_2:
            rotationVector = new Vector3(0,0,0.1F);
            break;
        case BaseCar.CAR_NAME.CONTAINER:
            rotationVector = new Vector3(0,0,0.1F);
            break;
        case BaseCar.CAR_NAME.CONTAINER_WOOD:
            rotationVector = new Vector3(0,0,0.1F);
            break;
        case BaseCar.CAR_NAME.DEMON_HUNTER:
            rotationVector = new Vector3(0,0,0.1F);
            break;
        case BaseCar.CAR_NAME.FERRARI_F430:
            rotationVector = new Vector3(0,0,0.1F);
            break;
        case BaseCar.CAR_NAME.MERCEDES_BENZ_SLR_MCLAREN:
            rotationVector = new Vector3(0,0,0.1F);
            break;
        case BaseCar.CAR_NAME.TANK:
            rotationVector = new Vector3(0,0,0.1F);
            break;
        case BaseCar.CAR_NAME.TAXI:
            rotationVector = new Vector3(0,0,0.1F);
            break;
        }
    }
}
