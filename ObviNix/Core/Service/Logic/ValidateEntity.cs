/*
 * Runs the DataAnnotations validators on an entity, copies each error message into the shared
 * context's alerts, and returns whether the entity passed.
 */
using System.Collections.Generic;
using ObviNix.Core.Entities.Base;
using System.ComponentModel.DataAnnotations;
using ObviNix.Core.Common.Context;

namespace ObviNix.Core.Service.Logic
{
    public static class ValidateEntity
    {
        
        public static bool Validate<T>(T entity)
            where T : EntityBase
        {

            var context = new ValidationContext(entity, serviceProvider: null, items: null);
            var results = new List<ValidationResult>();

            // With validateAllProperties set to true, all attribute validators run, not only
            // Required.
            var isValid = Validator.TryValidateObject(entity, context, results, validateAllProperties: true);

            foreach (var res in results)
            {
                ApplicationContextCoreContainer.Instance.Alerts.AddValidation(res.ErrorMessage);
            }
            return isValid;
        }

    }

}
