/*
 * Contracts for the adapter layer: alert access, authorization checks, and CRUD both on view
 * models and on entities addressed by long IDs.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using ObviNix.Common.Validations;
using ObviNix.Presentation.Adapter;
using ObviNix.Core.ViewModels.Interfaces;
using ObviNix.Core.ViewModels;
using ObviNix.ViewModels;

namespace ObviNix.Core.Presentation.Adapter.Base
{
    public interface IAdapter
    {
        BusinessValidationCollection MyAlerts { get; }

    }

    public interface IAdapterAuthentication
    {
        bool ValidateUserAndTerminalAuthorize();
    }

    /// <summary>
    /// AdapterResponseVM and AdapterListResponseVM implement these two response shapes.
    /// </summary>
    public interface IAdapterResponseVM<TResVM> where TResVM : IBasicViewModels
    {
        TResVM ResponseVM { get; set; }
        BusinessValidationCollection Alerts { get; set; }
    }

    public interface IAdapterResponseListVM<TResVM> where TResVM : IBasicViewModels
    {
        List<TResVM> ResponseVM { get; set; }
        BusinessValidationCollection Alerts { get; set; }
    }

    /// <summary>
    /// Implemented by AdapterBase; GetByID and Delete take a whole view model, not a bare
    /// identifier.
    /// </summary>
    public interface IAdapterVM<VM> where VM : IBasicViewModels
    {
        BusinessValidationCollection MyAlerts { get; }

        IAdapterResponseVM<VM> Add(VM entity);
        IAdapterResponseVM<VM> Update(VM entity);
        IAdapterResponseVM<VM> GetByID(VM IdVM);
        IAdapterResponseListVM<VM> GetAll();

        IAdapterResponseVM<VM> Delete(VM IdVM);
    }

    /// <summary>
    /// Implemented by AdapterBaseAdvance; the write methods return the long value the logic
    /// produces.
    /// </summary>
    public interface IAdapter<T>
    {
        BusinessValidationCollection MyAlerts { get; }

        long Add(T entity);
        long Update(T entity);
        T GetByID(long ID);
        List<T> GetAll();
        long Delete(long entityID);
    }

    /// <summary>
    /// Request/response style contract: writes take wrapped requests and return an IResponseVM of
    /// long.
    /// </summary>
    public interface IGenericAdapter<VM> : IAdapterGeneric where VM : IViewModelBase
    {
        ISingleDataResponseVM<VM> GetByID(ISingleDataRequestVM request);
        IMultipleDataResponseVM<VM> GetAll();
        IMultipleDataResponseVM<VM> GetByCriteria(IMultipleDataRequestVM<VM> request);


        IResponseVM<long> Add(IRequestVM<VM> request);
        IResponseVM<long> Update(IRequestVM<VM> request);
        IResponseVM<long> Delete(ISingleDataRequestVM request);
    }
}
