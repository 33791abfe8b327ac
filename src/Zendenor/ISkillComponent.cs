using System;
using UnityEngine;

namespace Zendenor
{
    /// <summary>
    /// Skill component interface.
    /// </summary>
    public interface ISkillComponent : IItemComponent
    {
        /// <summary>
        /// Occurs when on skill activated.
        /// </summary>
        event EventHandler OnSkillActivated;

        /// <summary>
        /// Occurs when on skill deactivated.
        /// </summary>
        event EventHandler OnSkillDeactivated;

        /// <summary>
        /// Occurs when on skill cooldown elapsed.
        /// </summary>
        event EventHandler OnSkillCooldownElapsed;

        /// <summary>
        /// Gets the skill readiness in [0;1]
        /// </summary>
        float SkillReadiness { get; }

        /// <summary>
        /// Gets the remaining time.
        /// </summary>
        /// <value>The remaining time.</value>
        float RemainingTime { get; }

        /// <summary>
        /// Gets or sets the cooldown.
        /// </summary>
        /// <value>The cooldown.</value>
        float Cooldown { get; set; }

        /// <summary>
        /// Gets or sets the duration.
        /// </summary>
        /// <value>The duration.</value>
        float Duration { get; set; }

        /// <summary>
        /// Gets or sets the skill prefab.
        /// </summary>
        /// <value>The skill prefab.</value>
        GameObject SkillPrefab { get; set; }

        /// <summary>
        /// Gets or sets the skill anchor.
        /// </summary>
        /// <value>The skill anchor.</value>
        Transform SkillAnchor { get; set; }

        /// <summary>
        /// Gets or sets the instancier.
        /// </summary>
        /// <value>The instancier.</value>
        IGameObjectInstancier<GameObject> Instancier { get; set; }

        /// <summary>
        /// Apply the skill.
        /// </summary>
        bool Apply();
    }
}
