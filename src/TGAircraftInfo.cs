using UnityEngine;

/// <summary>
/// Use esse componente no seu, para guardar as configurações
/// </summary>
public class TGAircraftInfo : MonoBehaviour
{

    /// <summary>
    /// The aircraft name.
    /// </summary>
    public string aircraftName;
    /// <summary>
    /// The prefab name.
    /// </summary>
    public string prefabName;
    /// <summary>
    /// The family.
    /// </summary>
    public string family;
    /// <summary>
    /// The airlines livery name. Add the _close after the name to set this to the close door version.
    /// </summary>
    public string[] liveryAirlines;
    /// <summary>
    /// The cargo version livery name.
    /// </summary>
    public string[] liveryCargo;
    /// <summary>
    /// If this airplane is cargo. This is for communication purpose with other softwares.
    /// </summary>
    public bool isCargoAirplane;
    /// <summary>
    /// The type of the aircraft.
    /// </summary>
    public TGAircraftBuilder.AircraftPadrao aircraftType;
    /// <summary>
    /// The type of the engine.
    /// </summary>
    public TGAircraftBuilder.EngineType engineType;
    /// <summary>
    /// If the aircraft have gear.
    /// </summary>
    public bool haveGear;
    /// <summary>
    /// If the aircraft have spoiler.
    /// </summary>
    public bool haveSpoiler;
    /// <summary>
    /// If the aircraft have flaps.
    /// </summary>
    public bool haveFlaps;
    /// <summary>
    /// The pos wheel front.
    /// </summary>
    public Transform posWheelFront;
    /// <summary>
    /// The pos wheel left.
    /// </summary>
    public Transform posWheelLeft;
    /// <summary>
    /// The pos wheel right.
    /// </summary>
    public Transform posWheelRight;
    /// <summary>
    /// The size of the aircraft
    /// </summary>
    public float aircraftSize;
    /// <summary>
    /// The size of the wings.
    /// </summary>
    public float aircraftSizeWings;
    /// <summary>
    /// The aircraft image in the start game, select the image in this ordem Privatejet,Douglas,Airbus,Boeing,Concorde,Fighter
    /// </summary>
    public int engineTypeImage;
    /// <summary>
    /// The empty weigth.
    /// </summary>
    public string emptyWeight;
    /// <summary>
    /// The maximum weigth.
    /// </summary>
    public string maximumWeight;
    /// <summary>
    /// The crusin speed.
    /// </summary>
    public string crusinSpeed;
    /// <summary>
    /// The maximu speed.
    /// </summary>
    public string maximuSpeed;
    /// <summary>
    /// The engine infos.
    /// </summary>
    public string engineInfos;
    /// <summary>
    /// The name of the material in the cameras wich must receive the alpha value update. Leave empity to ignore and leave the system not to use this field.
    /// </summary>
    public string materialCabine;
    /// <summary>
    /// The name of the property of the material to update. If need to update more than one, use comma to separate.
    /// </summary>
    public string materialCabineOpacity;
    /// <summary>
    /// Use to set if the sky would be enabled or not for the airplane cabine and it is only for the cabine inside the game.
    /// </summary>
    public bool haveSky;
}
