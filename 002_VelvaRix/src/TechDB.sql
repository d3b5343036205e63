-- TechDB schema: every table and column that VelvaRix's mappings use.
-- An empty TechDB: sqlite3 TechDB.db < TechDB.sql

create table TurnTool (
    ID INTEGER not null,
    InsertType INTEGER not null,
    InsertID INTEGER not null,
    HolderType INTEGER not null,
    HolderID INTEGER not null,
    HandOfTool TEXT not null,
    Comment TEXT,
    Units INTEGER not null,
    Protrusion REAL,
    Description TEXT,
    primary key (ID)
);

create table BORES (
    ID INTEGER not null,
    NonInsBorToolID TEXT,
    MinBorDia REAL not null,
    MaxRadDepCut REAL not null,
    RadAdjRange REAL not null,
    MaxAxlCutLen REAL not null,
    OverallLen REAL not null,
    [Ineffective Length] REAL not null,
    HandOfCut TEXT not null,
    TmcID TEXT,
    MinTPI INTEGER not null,
    Comment TEXT,
    Protrusion REAL not null,
    ShankDia REAL not null,
    ShoulderLen REAL not null,
    CoolantType INTEGER,
    primary key (ID)
);

create table CenterDrill (
    ID INTEGER not null,
    ToolID TEXT,
    SizeDesignation TEXT,
    BodyDiameter REAL not null,
    DrillDiameter REAL not null,
    CounterSinkAngle REAL not null,
    TipAngle REAL not null,
    DrillLength REAL not null,
    OverallLength REAL not null,
    HandOfCut TEXT not null,
    NumberOfTeeth INTEGER,
    TmcID TEXT,
    Comment TEXT,
    Protrusion REAL not null,
    CoolantType INTEGER,
    primary key (ID)
);

create table CornerRounding (
    ID INTEGER not null,
    ToolID TEXT,
    Radius REAL not null,
    EffectiveDiameter REAL not null,
    BodyDiameter REAL not null,
    ShankDiameter REAL not null,
    EffectiveLength REAL not null,
    OverallLength REAL not null,
    BodyLength REAL not null,
    HandOfCut TEXT not null,
    NumberOfTeeth INTEGER,
    TmcID TEXT,
    Comment TEXT,
    Protrusion REAL not null,
    CoolantType INTEGER,
    primary key (ID)
);

create table CounterSink (
    ID INTEGER not null,
    ToolID TEXT,
    SizeDesignation TEXT,
    Diameter REAL not null,
    CounterSinkAngle REAL not null,
    Length REAL not null,
    HandOfCut TEXT not null,
    NumberOfTeeth INTEGER,
    TmcID TEXT,
    Comment TEXT,
    Protrusion REAL not null,
    ShankDia REAL not null,
    EndDia REAL not null,
    ShoulderLen REAL not null,
    CoolantType INTEGER,
    primary key (ID)
);

create table Dovetail (
    ID INTEGER not null,
    ToolID TEXT not null,
    EffectiveDia REAL,
    ShankDia REAL,
    Radius REAL,
    Angle REAL,
    OverallLen REAL,
    HandOfCut TEXT,
    NoOfFlutes INTEGER not null,
    TmcID TEXT,
    Comment TEXT,
    Protrusion REAL not null,
    CoolantType INTEGER,
    primary key (ID)
);

create table DRILLS (
    ID INTEGER not null,
    NonInsDrillID TEXT,
    FractOrNo TEXT,
    CutDia REAL not null,
    EffAxlCutLen REAL not null,
    OverallLen REAL not null,
    NoOfFlutes INTEGER not null,
    HandOfCut TEXT not null,
    [Tip Angle] REAL not null,
    [Ineffective Length] REAL not null,
    TmcID TEXT,
    Comment TEXT,
    Protrusion REAL not null,
    ShankDia REAL not null,
    ToolTipType INTEGER not null,
    ShoulderLen REAL not null,
    CoolantType INTEGER,
    primary key (ID)
);

create table FaceMillTool (
    ID INTEGER not null,
    ToolID TEXT,
    ToolDia REAL not null,
    BodyDia REAL not null,
    ShankDia REAL not null,
    EffectiveCutLen REAL not null,
    OverallLen REAL not null,
    BodyLen REAL not null,
    Protrusion REAL not null,
    HandOfCut TEXT not null,
    NoOfInserts INTEGER not null,
    TmcID TEXT not null,
    Comment TEXT,
    CoolantType INTEGER,
    ShankLength REAL,
    primary key (ID)
);

create table Keyway (
    ID INTEGER not null,
    ToolID TEXT,
    EffectiveDia REAL,
    ShankDia REAL,
    BottomRad REAL,
    TopRad REAL,
    CutLen REAL,
    OverallLen REAL,
    HandOfCut TEXT not null,
    NoOfFlutes INTEGER not null,
    TmcID TEXT,
    Comment TEXT,
    Protrusion REAL not null,
    CoolantType INTEGER,
    primary key (ID)
);

create table Lollipop (
    ID INTEGER not null,
    ToolID TEXT,
    ToolDia REAL not null,
    ShankDia REAL not null,
    ShoulderLen REAL not null,
    EffectiveCutLen REAL not null,
    OverallLen REAL not null,
    Protrusion INTEGER not null,
    HandOfCut TEXT not null,
    NoOfFlutes INTEGER not null,
    TmcID TEXT not null,
    Comment TEXT,
    CoolantType INTEGER,
    primary key (ID)
);

create table MchCribTool (
    ID INTEGER not null,
    CribID INTEGER not null,
    ToolType INTEGER not null,
    ToolID INTEGER not null,
    TabRecSource TEXT,
    StnNo INTEGER not null,
    KeyParams TEXT,
    HolderID INTEGER not null,
    CombID TEXT not null,
    AsmID INTEGER not null,
    Diameter_Offset INTEGER not null,
    Length_Offset INTEGER not null,
    Sub_Station_Number REAL,
    Station_ID TEXT,
    Gage_Offset_X REAL,
    Gage_Offset_Y REAL,
    Gage_Offset_Z REAL,
    primary key (ID)
);

create table MchToolCribDesc (
    ID INTEGER not null,
    Name TEXT,
    TotalStns INTEGER not null,
    Units INTEGER not null,
    ToolAssembly INTEGER,
    primary key (ID)
);

create table MILLC (
    ID INTEGER not null,
    InsMillBdyID TEXT,
    [Mill Tool Type] INTEGER not null,
    SubType INTEGER not null,
    Radius REAL not null,
    CuttingDia REAL not null,
    EffAxlCutLen REAL not null,
    OverallLen REAL not null,
    HandOfCut TEXT,
    NoOfFlutes INTEGER not null,
    TmcID TEXT,
    Comment TEXT,
    Protrusion REAL not null,
    ShankDia REAL not null,
    ShoulderLen REAL not null,
    CoolantType REAL,
    primary key (ID)
);

create table MillHolderLibrary (
    ID INTEGER not null,
    HolderNumber TEXT not null,
    HolderType TEXT not null,
    HolderSpecification TEXT not null,
    TopDiameter REAL not null,
    BottomDiameter REAL not null,
    OverallLength REAL not null,
    BottomLength REAL not null,
    primary key (ID)
);

create table MillUDTool (
    ID INTEGER not null,
    [On] INTEGER not null,
    ToolID TEXT not null,
    Designation TEXT,
    CutDia REAL not null,
    ShankDia REAL not null,
    TipLength REAL not null,
    CutLen REAL not null,
    OverallLen REAL not null,
    Protrusion REAL not null,
    TipOffset REAL not null,
    HandOfCut TEXT,
    NumOfFlutes INTEGER not null,
    TmcID TEXT,
    Comment TEXT,
    ToolName TEXT,
    ShoulderLen REAL not null,
    CoolantType INTEGER,
    Spindle_Speed REAL not null,
    Z_Feedrate REAL not null,
    Diameter_Offset INTEGER not null,
    Length_Offset INTEGER not null,
    XY_Feedrate REAL not null,
    Leadin_Feedrate REAL not null,
    Leadout_Feedrate REAL not null,
    SurfaceFeed REAL,
    FeedPerRev REAL,
    IsSurfaceFeedConstant INTEGER not null,
    primary key (ID)
);

create table MTToolCribDesc (
    ID  integer primary key autoincrement,
    Name TEXT,
    TotalStns INTEGER not null,
    Units INTEGER not null,
    ToolAssembly INTEGER
);

create table MTToolCrib (
    ID  integer primary key autoincrement,
    ToolType INTEGER not null,
    ToolID INTEGER not null,
    TabRecSource TEXT,
    StnNo INTEGER not null,
    KeyParams TEXT,
    HolderID INTEGER not null,
    CombID TEXT not null,
    AsmID INTEGER not null,
    StationType INTEGER not null,
    Diameter_Offset INTEGER,
    Length_Offset INTEGER,
    Holder_Orientation INTEGER,
    Z_Protrusion REAL,
    X_Protrusion REAL,
    Sub_Station_Number REAL,
    Station_ID TEXT,
    Gage_Offset_X REAL,
    Gage_Offset_Y REAL,
    Gage_Offset_Z REAL,
    Z_Offset REAL,
    X_Offset REAL,
    Use_Automatic_Tip_Offset INTEGER
);

create table nTaps (
    ID INTEGER not null,
    [Thread Type] TEXT,
    [Diameter & Pitch] TEXT,
    [Thread Diameter] REAL not null,
    [Thread Pitch] REAL not null,
    [Drill Diameter - Cutting Tap Tool] REAL not null,
    [Ineffective Length] REAL not null,
    [Tap Length] REAL not null,
    HandOfCut TEXT not null,
    TmcID TEXT,
    Comment TEXT,
    Protrusion REAL not null,
    ShankDia REAL not null,
    KD2RangeLower REAL not null,
    KD2RangeUpper REAL not null,
    StockGroupId INTEGER not null,
    ShoulderLen REAL not null,
    [Effective Cut Length] REAL,
    CoolantType INTEGER,
    ShankLength REAL,
    ShoulderDia REAL,
    ToolID TEXT,
    primary key (ID)
);

create table REAMERS (
    ID INTEGER not null,
    NonInsRemID TEXT,
    MinCutDia REAL not null,
    MaxCutDia REAL not null,
    EffAxlLen REAL not null,
    OverallLen REAL not null,
    NoOfFlutes INTEGER not null,
    HandOfCut TEXT not null,
    [Ineffective Length] REAL not null,
    TmcID TEXT,
    CoreDia REAL not null,
    Comment TEXT,
    Protrusion REAL not null,
    ShankDia REAL not null,
    ShoulderLen REAL not null,
    CoolantType INTEGER,
    primary key (ID)
);

create table Taper (
    ID INTEGER not null,
    ToolID TEXT,
    ToolDiameter REAL not null,
    EndRadius REAL not null,
    TaperAngle REAL not null,
    TaperLength REAL not null,
    OverallLength REAL not null,
    HandOfCut TEXT not null,
    NumberOfFlutes INTEGER,
    TmcID TEXT,
    CutEndType INTEGER not null,
    Comment TEXT,
    Protrusion REAL not null,
    ShankDia REAL not null,
    ShoulderLen REAL not null,
    CoolantType INTEGER,
    primary key (ID)
);

create table TechDBVerInfoTable (
    Version TEXT not null,
    primary key (Version)
);

create table ThreadMillMultiPt (
    ID INTEGER not null,
    Dia REAL not null,
    MinHoleDia REAL not null,
    Pitch REAL not null,
    OverallLen REAL not null,
    IneffLen REAL not null,
    EffectiveLength REAL not null,
    ThreadPitchAngle REAL not null,
    [Thread Angle] REAL not null,
    HandOfCut TEXT not null,
    NumberOfFlutes INTEGER,
    TmcID TEXT,
    Comment TEXT,
    Protrusion REAL not null,
    ShankDia REAL not null,
    ShoulderLen REAL not null,
    CoolantType INTEGER,
    ToolID TEXT,
    primary key (ID)
);

create table ThreadMillSinglePt (
    ID INTEGER not null,
    Dia REAL not null,
    MinHoleDia REAL not null,
    OverallLen REAL not null,
    IneffLen REAL not null,
    EffectiveLength REAL not null,
    ThreadPitchAngle REAL not null,
    HandOfCut TEXT not null,
    NumberOfFlutes INTEGER,
    TmcID TEXT,
    Comment TEXT,
    Protrusion REAL not null,
    ShankDia REAL not null,
    CoolantType INTEGER,
    ToolID TEXT,
    primary key (ID)
);

create table ToolAssembly (
    ID INTEGER not null,
    CombID TEXT not null,
    ToolType INTEGER not null,
    ToolID INTEGER not null,
    ToolDia REAL not null,
    ToolMat TEXT,
    ToolTabRecSrc TEXT,
    ToolSummary TEXT,
    HolderID INTEGER not null,
    HolderSummary TEXT,
    HolderDesig TEXT,
    Protrusion REAL not null,
    Comment TEXT,
    EndRadius REAL,
    primary key (ID)
);

create table TurnDefaultHolder (
    ID  integer primary key autoincrement,
    LeadAngle REAL not null,
    ShankWidth REAL not null,
    ShankHeight REAL not null,
    Comment TEXT,
    HolderEdge INTEGER not null,
    ToolOrientation INTEGER not null,
    Allowable_Insert INTEGER,
    Shank_Thickness REAL,
    Hand_Of_Cut INTEGER,
    Shape_Defined_From INTEGER,
    STL_File_Name TEXT,
    STL_File_Unit INTEGER,
    CoordinateSystem TEXT,
    ComponentName TEXT,
    HolderNo TEXT,
    Description TEXT
);

create table TurnDiamondInsert (
    ID  integer primary key autoincrement,
    [Included Angle] REAL not null,
    [Inscribed Circle] REAL not null,
    Radius REAL not null,
    TMC TEXT,
    Comment TEXT,
    CoolantType INTEGER,
    Insert_Thickness REAL,
    Relief_Angle REAL,
    ToolID TEXT,
    Description TEXT
);

create table TurnGrooveInsert (
    ID  integer primary key autoincrement,
    Radius1 REAL not null,
    Radius2 REAL not null,
    Width REAL not null,
    Length REAL not null,
    Reference INTEGER not null,
    TMC TEXT,
    Comment TEXT,
    CoolantType INTEGER,
    Insert_Thickness REAL,
    Relief_Angle REAL,
    ToolID TEXT
);

create table TurnHexagonInsert (
    ID  integer primary key autoincrement,
    [Included Angle] REAL not null,
    [Inscribed Circle] REAL not null,
    Radius REAL not null,
    TMC TEXT,
    Comment TEXT,
    CoolantType INTEGER,
    Insert_Thickness REAL,
    Relief_Angle REAL,
    ToolID TEXT
);

create table TurnToolTurretDesc (
    ID  integer primary key autoincrement,
    Name TEXT,
    TotalStns INTEGER not null,
    Units INTEGER not null,
    ToolAssembly INTEGER
);

create table TurnToolTurretTools (
    ID  integer primary key autoincrement,
    ToolType INTEGER not null,
    ToolID INTEGER not null,
    TabRecSource TEXT,
    StnNo INTEGER not null,
    KeyParams TEXT,
    HolderID INTEGER,
    Diameter_Offset INTEGER,
    Length_Offset INTEGER,
    Holder_Orientation INTEGER,
    Z_Protrusion REAL,
    X_Protrusion REAL,
    Use_Automatic_Tip_Offset INTEGER,
    Z_Offset REAL,
    X_Offset REAL,
    Sub_Station_Number REAL,
    Station_ID TEXT,
    Gage_Offset_X REAL,
    Gage_Offset_Y REAL,
    Gage_Offset_Z REAL,
    Combination_ID TEXT not null,
    AsmID INTEGER not null
);

create table TurnTriangleInsert (
    ID  integer primary key autoincrement,
    [Included Angle] REAL not null,
    [Inscribed Circle] REAL not null,
    Radius REAL not null,
    TMC TEXT,
    Comment TEXT,
    CoolantType INTEGER,
    Insert_Thickness REAL,
    Relief_Angle REAL,
    ToolID TEXT,
    Vendor TEXT
);

create table TurnTrigonInsert (
    ID  integer primary key autoincrement,
    [Included Angle] REAL not null,
    [Inscribed Circle] REAL not null,
    Radius REAL not null,
    TMC TEXT,
    Comment TEXT,
    CoolantType INTEGER,
    Insert_Thickness REAL,
    Relief_Angle REAL,
    ToolID TEXT,
    Vendor TEXT
);

INSERT INTO TechDBVerInfoTable (Version) VALUES ('1.0');
