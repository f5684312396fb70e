/// <summary>
/// Enums for login screen states, management pages, player classes and MySQL field types, each
/// numbered from zero.
/// </summary>
public enum AS_LoginState
{
	LoginPrompt,
	LoginSuccessful,
	Registering,
	RecoverPassword
}

public enum ManagementPage
{
	AccountInfo,
	CustomInfo
}

public enum AS_PlayerClass
{
	Warrior,
	Rogue,
	Mage,
	Priest
}

public enum AS_MySQLFieldType
{
	UNSPECIFIED,
	Bool,
	Int,
	Float,
	Double,
	Varchar,
	LongText
}
