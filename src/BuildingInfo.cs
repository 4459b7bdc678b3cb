/*
 * Holds the saved type, position, rotation and scale of one building, plus two static tables that
 * translate between building names and the integer stored in buildingType. The tables mirror each
 * other across indices 0 to 58, so adding or renumbering a building means editing both in step.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class BuildingInfo
{
	/// <summary>
	/// Index into the tables below; values outside 0 to 58 have no name.
	/// </summary>
	public int buildingType;
	/// <summary>
	/// Position, Rotation and LocalScale are public fields of a Serializable class, so Unity's
	/// serializer saves them together with buildingType.
	/// </summary>
	public Vector3 Position;
	public Vector3 Rotation;
	public Vector3 LocalScale;

	/// <summary>
	/// Keys are lowercase names, some with spaces or suffixes such as _1, and the default comparer
	/// is case-sensitive, so lookups must match exactly. A duplicate key in this initializer would
	/// throw during type initialization, making every use of BuildingInfo fail.
	/// </summary>
	public static Dictionary<string, int > BuildingIndexByName = new Dictionary<string, int>()
	{
		{"antena03",0},
		{"antenaradar",1},
		{"caixadaguafina",2},
		{"caixadaguagrossa",3},
		{"casacinza",4},
		{"casatijolotetocinza",5},
		{"casatijolotetocinza_1",6},
		{"casatijolotetoverm",7},
		{"casatijolotetoverm_1",8},
		{"cisterna",9},
		{"container",10},
		{"feno",11},
		{"feno_1",12},
		{"tree02_lod01",13},
		{"antena_armmetal",14},
		{"antena_cilind",15},
		{"casinhapredioclaro01",16},
		{"casinhaquadradab02",17},
		{"casinhaquadradinhaverm02",18},
		{"casinhatetobranco01",19},
		{"casinhatetocinzamet01",20},
		{"casinhatetoescvermelho02",21},
		{"casinhatijolinha02",22},
		{"indexbuilding",23},
		{"predinhocasapubli01",24},
		{"prediobig4",25},
		{"prediobig3002",26},
		{"predioescuro02",27},
		{"prediohorizontal02",28},
		{"prediopreto01",29},
		{"teto cinza telhado084",30},
		{"teto vermlaranja",31},
		{"tetobranco023",32},
		{"tetometalico02",33},
		{"antenagrade",34},
		{"box051",35},
		{"casaquadradatetoescuro001",36},
		{"casinhaclara01",37},
		{"igreja",38},
		{"praiaazul04",39},
		{"predinhobaixo01",40},
		{"predinhoclaro02",41},
		{"predinhotijolinho01",42},
		{"predinhoverm",43},
		{"prediobig3046",44},
		{"prediobig3054",45},
		{"prediobig3057",46},
		{"prediobig3191",47},
		{"predioconstru1",48},
		{"predioconstrub",49},
		{"predioespelhado",50},
		{"predioespelhadob01",51},
		{"predioespelhadod01",52},
		{"predioespelhadoe01",53},
		{"predioespelhadof02",54},
		{"quadradatetoclaro",55},
		{"teto vermelho173",56},
		{"tetocinzaclaro091",57},
		{"tetometalico02_1",58}
	};
	
	
	/// <summary>
	/// Reverse of BuildingIndexByName: each pair here must map back through the other table to the
	/// same index, for example 23 and indexbuilding. A name present in only one table makes a round
	/// trip throw KeyNotFoundException.
	/// </summary>
	public static Dictionary<int, string> BuildingNameByIndex = new Dictionary<int, string>()
	{
		{0,"antena03"},
		{1,"antenaradar"},
		{2,"caixadaguafina"},
		{3,"caixadaguagrossa"},
		{4,"casacinza"},
		{5,"casatijolotetocinza"},
		{6,"casatijolotetocinza_1"},
		{7,"casatijolotetoverm"},
		{8,"casatijolotetoverm_1"},
		{9,"cisterna"},
		{10,"container"},
		{11,"feno"},
		{12,"feno_1"},
		{13,"tree02_lod01"},
		{14,"antena_armmetal"},
		{15,"antena_cilind"},
		{16,"casinhapredioclaro01"},
		{17,"casinhaquadradab02"},
		{18,"casinhaquadradinhaverm02"},
		{19,"casinhatetobranco01"},
		{20,"casinhatetocinzamet01"},
		{21,"casinhatetoescvermelho02"},
		{22,"casinhatijolinha02"},
		{23,"indexbuilding"},
		{24,"predinhocasapubli01"},
		{25,"prediobig4"},
		{26,"prediobig3002"},
		{27,"predioescuro02"},
		{28,"prediohorizontal02"},
		{29,"prediopreto01"},
		{30,"teto cinza telhado084"},
		{31,"teto vermlaranja"},
		{32,"tetobranco023"},
		{33,"tetometalico02"},
		{34,"antenagrade"},
		{35,"box051"},
		{36,"casaquadradatetoescuro001"},
		{37,"casinhaclara01"},
		{38,"igreja"},
		{39,"praiaazul04"},
		{40,"predinhobaixo01"},
		{41,"predinhoclaro02"},
		{42,"predinhotijolinho01"},
		{43,"predinhoverm"},
		{44,"prediobig3046"},
		{45,"prediobig3054"},
		{46,"prediobig3057"},
		{47,"prediobig3191"},
		{48,"predioconstru1"},
		{49,"predioconstrub"},
		{50,"predioespelhado"},
		{51,"predioespelhadob01"},
		{52,"predioespelhadod01"},
		{53,"predioespelhadoe01"},
		{54,"predioespelhadof02"},
		{55,"quadradatetoclaro"},
		{56,"teto vermelho173"},
		{57,"tetocinzaclaro091"},
		{58,"tetometalico02_1"}
	};
}
