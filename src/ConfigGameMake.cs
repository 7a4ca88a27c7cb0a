//游戏引擎 
public class GameEngine : Skill { }

//游戏设计 
public class GameDesign : Skill { }
