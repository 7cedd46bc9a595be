/*
 * Maps each car enum value to the path of its prefab under Prefabs/Cars. The same enum is the car
 * identifier that the controllers read from GameData.selectedCar to pick stats and the renderer to
 * tint.
 */
using UnityEngine;

public class BaseCar
{
    /// <summary>
    /// Members take implicit values 0 to 15 in declaration order, so inserting or reordering a name
    /// changes the number behind every later name.
    /// </summary>
    public enum CAR_NAME
    {
        ASTON_MARTIN_RAPIDE,
        BMW_M5,
        BUGATTI_VEYRON,
        CAR_2,
        CONTAINER,
        CONTAINER_WOOD,
        CORVETTE_XV2,
        DEMON_HUNTER,
        FERRARI_PININFARINA_ROSSO,
        FERRARI_F430,
        HUMMER,
        MERCEDES_BENZ_SLR_MCLAREN,
        TANK,
        TAXI,
        FERRARI_F431,
        CAR_NEW
    }

    public static string getCarPrefab(CAR_NAME carName)
    {
        switch (carName)
        {
            case CAR_NAME.ASTON_MARTIN_RAPIDE:
                return "Prefabs/Cars/Aston_Martin_Rapide";
            case CAR_NAME.BMW_M5:
                return "Prefabs/Cars/BMW_M5";
            case CAR_NAME.BUGATTI_VEYRON:
                return "Prefabs/Cars/Bugatti_Veyron";
            case CAR_NAME.CAR_2:
                return "Prefabs/Cars/Car_2";
            case CAR_NAME.CONTAINER:
                return "Prefabs/Cars/Container";
            case CAR_NAME.CONTAINER_WOOD:
                return "Prefabs/Cars/Container_Wood";
            case CAR_NAME.CORVETTE_XV2:
                return "Prefabs/Cars/Corvette_XV2";
            case CAR_NAME.DEMON_HUNTER:
                return "Prefabs/Cars/Demon_Hunter";
            case CAR_NAME.FERRARI_PININFARINA_ROSSO:
                return "Prefabs/Cars/Ferrari_Pininfarina_Rosso";
            case CAR_NAME.FERRARI_F430:
                return "Prefabs/Cars/Ferrari_F430";
            case CAR_NAME.HUMMER:
                return "Prefabs/Cars/Hummer";
            case CAR_NAME.MERCEDES_BENZ_SLR_MCLAREN:
                return "Prefabs/Cars/MercedesBenz_SLR_McLaren";
            case CAR_NAME.TANK:
                return "Prefabs/Cars/Tank";
            case CAR_NAME.TAXI:
                return "Prefabs/Cars/Taxi";
            // This path is the one entry whose file name does not repeat the enum's brand prefix.
            case CAR_NAME.FERRARI_F431:
                return "Prefabs/Cars/F431";
            case CAR_NAME.CAR_NEW:
                return "Prefabs/Cars/Car_new";
        }

        // Reached only for a value outside the named members, such as (CAR_NAME)16, which then
        // gets the BMW_M5 path.
        return "Prefabs/Cars/BMW_M5";
    }
}
