/*
 * Ends timed power-ups and animates the star effect on the player car. updateItemUsing checks the
 * active item in CarController.item against Time.time. Magnet and multiply end once their
 * durations have passed since lastUsingItemTime. The star also blinks the car's material between
 * two colors until it ends, when the color goes back to white.
 */
using UnityEngine;

public class ItemUsingController
{
    GameObject car;
    CarController carController;

    public ItemUsingController(GameObject car, CarController carController){
        this.car = car;
        this.carController = carController;
    }

    public void updateItemUsing(){
        switch (carController.item.itemUsing) {
        case BaseItem.ITEM_NAME.MAGNET:
            // Expiry is measured from lastUsingItemTime, so that time must be set when the item
            // starts.
            if (Time.time - carController.item.lastUsingItemTime >= BaseItem.MAGNET_TIME) {
                carController.resetUseItem();
            }
            break;
        case BaseItem.ITEM_NAME.MULTIPLY:
            if (Time.time - carController.item.lastUsingItemTime >= BaseItem.MULTIPLY_TIME) {
                carController.resetUseItem();
            }
            break;
        case BaseItem.ITEM_NAME.STAR:
            // Blink cycle over time since lastItemEffect: red up to 0.2 s, purple from 0.2 to 0.4
            // s, and past 0.4 s the timestamp resets and red starts again. At 0.3 s the car is
            // purple; exactly 0.2 or 0.4 falls through to red.
            if(GameData.selectedCar != BaseCar.CAR_NAME.HUMMER){
                if (Time.time - carController.item.lastUsingItemTime >= BaseItem.STAR_TIME) {
                    carController.resetUseItem();
                    // On expiry the color becomes white with alpha 36.
                    car.transform.root.GetComponent<MeshRenderer>().material.color = new Color32(255,255,255,36);
            
                } 
                else if (Time.time - carController.item.lastItemEffect > 0.2f && Time.time - carController.item.lastItemEffect < 0.4f) {
                    car.transform.root.GetComponent<MeshRenderer>().material.color = new Color32(87,27,88,255);
                } else if (Time.time - carController.item.lastItemEffect > 0.4f) {
                    // This call only restarts the cycle; the color stays as it was set on the
                    // previous call.
                    carController.item.lastItemEffect = Time.time;
                } else {
                    car.transform.root.GetComponent<MeshRenderer>().material.color = new Color32(189,26,26,255);
                }
            }
            else{
                if (Time.time - carController.item.lastUsingItemTime > BaseItem.STAR_TIME) {
                    carController.resetUseItem();
                    car.transform.root.FindChild("Plane002").GetComponent<MeshRenderer>().material.color = new Color32(255,255,255,36);
                } 
                else if (Time.time - carController.item.lastItemEffect > 0.2f && Time.time - carController.item.lastItemEffect < 0.4f) {
                    car.transform.root.FindChild("Plane002").GetComponent<MeshRenderer>().material.color = new Color32(87,27,88,255);
                } else if (Time.time - carController.item.lastItemEffect > 0.4f) {
                    carController.item.lastItemEffect = Time.time;
                } else {
                    car.transform.root.FindChild("Plane002").GetComponent<MeshRenderer>().material.color = new Color32(189,26,26,255);
                }
            }
            break;
        }
    }
}
