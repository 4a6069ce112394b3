/*
 * Declares four enums of named states. movimentos and Movimentos are separate types, because C#
 * names are case-sensitive.
 */
using UnityEngine;

public enum movimentos {Idle,AtaqueRight}
public enum Movimentos { Start,Rotate_Direita,Rotate_Esquerda,RotateAndStop_Esquerda,RotateAndStop_Direita,Stay,Retao,Sobe,Atacar,RetaoDeath,Lado_Esquerdo,Lado_Direito,LadosFunction}
public enum PipaMovement { Idle, Fly_Direita, Fly_Retao_Direita, Fly_esquerda, Fly_Retao_Esquerda, Waiting, JustIdle, Fly }
public enum TeraTempo { TeraTempo, NaoTeraTempo }
