/*
 * Gives each wall entity a DAO interface that closes IDataAccess<T> over it and adds nothing.
 * Entities are named by full namespace, and CLSynLog has its own interface.
 */
namespace SignIn.DataAccess.Interface
{
    // DAO interfaces of the wall product's entities.
    public interface IControlItemCmdDataAccess : IDataAccess<SignIn.Entity.CLControlItemCmd> { }
    /// <summary>
    /// DAO names drop the CL prefix, as here for CLGuessUser.
    /// </summary>
    public interface IGuessUserDataAccess : IDataAccess<SignIn.Entity.CLGuessUser> { }
    public interface ILuckyItemDataAccess : IDataAccess<SignIn.Entity.LuckyItem> { }
    public interface ILuckyModelDataAccess : IDataAccess<SignIn.Entity.CLLuckyModel> { }
    public interface ILuckyWinnerDataAccess : IDataAccess<SignIn.Entity.CLLuckyWinner> { }
    public interface IPersonDataAccess : IDataAccess<SignIn.Entity.CLPerson> { }
    public interface IShakeUserDataAccess : IDataAccess<SignIn.Entity.ShakeUser> { }
    /// <summary>
    /// IWallDataAccess stores CLWall records.
    /// </summary>
    public interface IWallDataAccess : IDataAccess<SignIn.Entity.CLWall> { }
    public interface IWallSkinDataAccess : IDataAccess<SignIn.Entity.CLWallSkin> { }
}
