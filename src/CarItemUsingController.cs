/*
 * Applies brake, nitro and whistle effects to CarController's speed once per running physics step.
 * Brake and nitro each move through USING, RELOADING and NOT_USE. While USING, speed ramps toward
 * a limit. After a reset, it ramps back toward the saved speed at three times the step, then snaps
 * to it and returns to NOT_USE. Brake is updated before nitro, so when both are active both
 * changes land in the same step.
 */
using UnityEngine;

public class CarItemUsingController
{
    private CarController carController;

    // speed before brake
    public Vector3 velocityBeforeBrake;

    // speed before nitro
    public Vector3 velocityBeforeNitro;

    /// <summary>
    /// Holds only the car reference; the saved speeds start at zero until useBrake or useNitro
    /// writes them.
    /// </summary>
    public CarItemUsingController(CarController carController)
    {
        this.carController = carController;
    }

    public void updateCarItemUsing()
    {
        // update brake item effect
        updateBrake();

        // update nitro item effect
        updateNitro();

        // update whistle item effect
        updateWhistle();
    }

    private void updateWhistle()
    {
        if (carController.carItem.isUseWhistle)
        {
            // When carItem.updateWhistle returns true, resetWhistle ends the whistle and stops the
            // police sound.
            if (carController.carItem.updateWhistle())
            {
                carController.resetWhistle();
            }
        }
    }

    private void updateNitro()
    {
        // update nitro value here (auto-mode)
        if (carController.carItem.nitroState == BaseItem.ITEM_STATE.USING)
        {
            // The check comes before the add, so speed can pass the max by one step and is snapped
            // back the next step. For example, 99.8 becomes 100.3, then 100.
            if (carController.movingVector.z < carController.maxSpeed)
            {
                carController.setMovingVector(carController.movingVector + carController.nitroVector);
            }
            else
            {
                carController.setMovingVector(new Vector3(0, 0, carController.maxSpeed));
            }
        }
        else if (carController.carItem.nitroState == BaseItem.ITEM_STATE.RELOADING)
        {
            // Falls three nitro steps, 1.5 per step, until it reaches the saved speed. From 100
            // down to 60 that takes about 27 steps.
            if (carController.movingVector.z > carController.carItemUsingController.velocityBeforeNitro.z)
            {
                carController.setMovingVector(carController.movingVector - carController.nitroVector * 3);
            }
            else
            {
                carController.setMovingVector(new Vector3(0, 0, carController.carItemUsingController.velocityBeforeNitro.z));
                carController.carItem.nitroState = BaseItem.ITEM_STATE.NOT_USE;
            }
        }
    }

    private void updateBrake()
    {
        if (carController.carItem.brakeState == BaseItem.ITEM_STATE.USING)
        {
            // Braking never goes below 10. From 20 with a 0.1 step it takes 100 steps to reach the
            // floor.
            if (carController.movingVector.z > 10)
            {
                carController.setMovingVector(carController.movingVector - carController.brakeVector);
            }
            else
            {
                carController.setMovingVector(new Vector3(0, 0, 10));
            }
        }
        else if (carController.carItem.brakeState == BaseItem.ITEM_STATE.RELOADING)
        {
            // Climbs back at three brake steps per physics step, then snaps exactly to the saved
            // speed.
            if (carController.movingVector.z < carController.carItemUsingController.velocityBeforeBrake.z)
            {
                carController.setMovingVector(carController.movingVector + carController.brakeVector * 3);
            }
            else
            {
                carController.setMovingVector(new Vector3(0, 0, carController.carItemUsingController.velocityBeforeBrake.z));
                carController.carItem.brakeState = BaseItem.ITEM_STATE.NOT_USE;
            }
        }
    }
}
