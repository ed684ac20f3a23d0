// The host's part of the Unity player: loads the scene, reads one command a line from standard input,
// and prints what each changed, until the input ends or the game quits.
using System;
using UnityEngine;

var cena = new Cena();
Console.Write(cena.Mudancas());
string linha;
while (!Host.QuitRequested && (linha = Console.ReadLine()) != null)
    Console.Write(cena.Executar(linha));
